// Stand-in of the Unity engine (not the engine): assets and the Resources folder, with only the
// members the project's scripts call. Assets hold what the scripts read, not pixels or sound.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white ;
	}

	public class Texture2D : Object
	{
		public int width ;
		public int height ;
	}

	public class TextAsset : Object
	{
		public string text ;
	}

	public class AudioClip : Object
	{
		public float length ;
	}

	public class Mesh : Object {}
	public class AnimationClip : Object {}
	public class Shader : Object {}

	public static class Resources
	{
		[NonSerialized]
		private static Dictionary<string, Object> s_loaded = new Dictionary<string, Object>() ;

		public static Object Load(string sPath)
		{
			string sFolder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(sPath)) ;
			string[] sFiles = Directory.Exists(sFolder) ? Directory.GetFiles(sFolder, Path.GetFileName(sPath) + ".*") : new string[0] ;
			if (sFiles.Length == 0)
				return null ;
			Object pAsset ;
			if (!s_loaded.TryGetValue(sFiles[0], out pAsset))
			{
				pAsset = Read(sFiles[0]) ;
				pAsset.name = Path.GetFileNameWithoutExtension(sFiles[0]) ;
				s_loaded[sFiles[0]] = pAsset ;
			}
			return pAsset ;
		}

		public static Object Load(string sPath, Type type)
		{
			Object pAsset = Load(sPath) ;
			return type.IsInstanceOfType(pAsset) ? pAsset : null ;
		}

		public static void UnloadAsset(Object pAsset)
		{
			foreach (KeyValuePair<string, Object> pEntry in s_loaded)
			{
				if (ReferenceEquals(pEntry.Value, pAsset))
				{
					s_loaded.Remove(pEntry.Key) ;
					return ;
				}
			}
		}

		// The file's extension gives the asset type.
		private static Object Read(string sFile)
		{
			byte[] pData = File.ReadAllBytes(sFile) ;
			switch (Path.GetExtension(sFile))
			{
			case ".prefab":
				GameObject pPrefab = new GameObject(null, false) ;
				pPrefab.AddComponent(typeof(MeshRenderer)) ;
				return pPrefab ;
			case ".wav":
				// Seconds of sound after the 44-byte header, at the byte rate the header gives.
				AudioClip pClip = new AudioClip() ;
				if (pData.Length > 44)
					pClip.length = (pData.Length - 44) / (float)BitConverter.ToInt32(pData, 28) ;
				return pClip ;
			case ".png":
				// Width and height stand big-endian in the IHDR chunk, from byte 16.
				Texture2D pTexture = new Texture2D() ;
				pTexture.width = pData[16] << 24 | pData[17] << 16 | pData[18] << 8 | pData[19] ;
				pTexture.height = pData[20] << 24 | pData[21] << 16 | pData[22] << 8 | pData[23] ;
				return pTexture ;
			case ".mat":
				return new Material() ;
			case ".txt":
				TextAsset pText = new TextAsset() ;
				pText.text = File.ReadAllText(sFile) ;
				return pText ;
			}
			return null ;
		}
	}
}
