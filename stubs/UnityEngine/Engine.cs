// Stand-in of the Unity engine (not the engine): values, time, screen, lighting settings and the
// log, with only the members the project's scripts call.
using System;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a ;

		public Color(float r, float g, float b) : this(r, g, b, 1.0f) {}
		public Color(float r, float g, float b, float a) { this.r = r ; this.g = g ; this.b = b ; this.a = a ; }

		public static Color white { get { return new Color(1, 1, 1) ; } }
		public static Color black { get { return new Color(0, 0, 0) ; } }

		public static Color Lerp(Color a, Color b, float t)
		{
			return new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t)) ;
		}
	}

	public struct Vector2
	{
		public float x, y ;
		public Vector2(float x, float y) { this.x = x ; this.y = y ; }
	}

	public struct Vector3
	{
		public float x, y, z ;
		public Vector3(float x, float y, float z) { this.x = x ; this.y = y ; this.z = z ; }
	}

	public struct Quaternion
	{
		public float x, y, z, w ;

		public Quaternion(float x, float y, float z, float w) { this.x = x ; this.y = y ; this.z = z ; this.w = w ; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1) ; } }

		// Degrees about z, then x, then y.
		public static Quaternion Euler(float fX, float fY, float fZ)
		{
			double h = Math.PI / 360 ;
			float sx = (float)Math.Sin(fX * h), cx = (float)Math.Cos(fX * h) ;
			float sy = (float)Math.Sin(fY * h), cy = (float)Math.Cos(fY * h) ;
			float sz = (float)Math.Sin(fZ * h), cz = (float)Math.Cos(fZ * h) ;
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz) ;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Clamp(t, 0.0f, 1.0f) ;
			return a + (b - a) * t ;
		}
	}

	public static class Time
	{
		[NonSerialized]
		private static readonly DateTime s_programStart = System.Diagnostics.Process.GetCurrentProcess().StartTime ;

		// Seconds since the program started.
		public static float time
		{
			// Wall-clock time, so the value changes within a frame, unlike Unity's Time.time,
			// which stays fixed for the whole frame.
			get { return (float)(DateTime.Now - s_programStart).TotalSeconds ; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 in this stub, where Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1024 ; } }
		public static int height { get { return 768 ; } }
	}

	public static class RenderSettings
	{
		[NonSerialized]
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f) ;
	}

	public static class StaticBatchingUtility
	{
		// Batching only saves draw calls, and nothing is drawn here.
		public static void Combine(GameObject pRoot) {}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message) ; }
		public static void LogError(object message) { Console.WriteLine(message) ; }
	}
}
