// Stand-in of the Unity engine (not the engine): scene objects and components, with only the
// members the project's scripts call. It draws and plays nothing; it keeps the state they read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized]
		private static int s_lastInstanceID ;
		private readonly int m_instanceID = ++s_lastInstanceID ;
		internal bool m_destroyed ;

		public string name ;

		public int GetInstanceID() { return m_instanceID ; }

		public static implicit operator bool(Object pObject) { return !ReferenceEquals(pObject, null) && !pObject.m_destroyed ; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b) ; }
		public static bool operator !=(Object a, Object b) { return !(a == b) ; }
		public override bool Equals(object o) { return o is Object && this == (Object)o ; }
		public override int GetHashCode() { return m_instanceID ; }

		/// <summary>
		/// Copies only the component types, each with default fields, and no children, while
		/// Unity's Instantiate also copies field values and the hierarchy.
		/// </summary>
		public static Object Instantiate(Object pOriginal)
		{
			GameObject pSource = (GameObject)pOriginal ;
			GameObject pCopy = new GameObject(pSource.name + "(Clone)") ;
			foreach (Component pComponent in pSource.m_components)
			{
				if (!(pComponent is Transform))
					pCopy.AddComponent(pComponent.GetType()) ;
			}
			return pCopy ;
		}

		public static Object Instantiate(Object pOriginal, Vector3 vPosition, Quaternion qRotation)
		{
			GameObject pCopy = (GameObject)Instantiate(pOriginal) ;
			pCopy.transform.position = vPosition ;
			pCopy.transform.rotation = qRotation ;
			return pCopy ;
		}

		/// <summary>
		/// Removes the object at once in this stub, where Unity's Destroy waits until the end of
		/// the current frame.
		/// </summary>
		public static void Destroy(Object pObject)
		{
			if (pObject is GameObject)
				GameObject.s_scene.Remove((GameObject)pObject) ;
			else if (pObject is Component)
				((Component)pObject).gameObject.m_components.Remove((Component)pObject) ;
			pObject.m_destroyed = true ;
		}

		/// <summary>
		/// Does nothing here, since this stub loads no scenes, while Unity keeps the object alive
		/// across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object pObject) {}

		// Every object of the scene that is of the type, or that a scene object holds, active or not.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> pFound = new List<Object>() ;
			foreach (GameObject pObject in GameObject.s_scene)
			{
				if (type.IsInstanceOfType(pObject))
					pFound.Add(pObject) ;
				pFound.AddRange(pObject.GetComponents(type)) ;
			}
			return pFound.ToArray() ;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized]
		internal static List<GameObject> s_scene = new List<GameObject>() ;
		internal List<Component> m_components = new List<Component>() ;

		public bool active = true ;
		public readonly Transform transform ;

		public GameObject(string sName) : this(sName, true) {}

		// An asset loaded by Resources is not in the scene until it is instantiated.
		internal GameObject(string sName, bool bInScene)
		{
			name = sName ;
			transform = (Transform)AddComponent(typeof(Transform)) ;
			if (bInScene)
				s_scene.Add(this) ;
		}

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)) ; } }

		public static GameObject Find(string sName)
		{
			return s_scene.Find(pObject => pObject.active && pObject.name == sName) ;
		}

		public Component AddComponent(Type type)
		{
			Component pComponent = (Component)Activator.CreateInstance(type) ;
			pComponent.gameObject = this ;
			m_components.Add(pComponent) ;
			return pComponent ;
		}

		public Component AddComponent(string sClassName)
		{
			foreach (System.Reflection.Assembly pAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = pAssembly.GetType(sClassName) ;
				if (type != null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
					return AddComponent(type) ;
			}
			Debug.LogError("AddComponent asking for invalid class name " + sClassName) ;
			return null ;
		}

		public Component GetComponent(Type type)
		{
			return m_components.Find(pComponent => type.IsInstanceOfType(pComponent)) ;
		}

		public Component[] GetComponents(Type type)
		{
			return m_components.FindAll(pComponent => type.IsInstanceOfType(pComponent)).ToArray() ;
		}

		public void SetActiveRecursively(bool bActive) { active = bActive ; }
	}

	public class Component : Object
	{
		public GameObject gameObject ;
		public Transform transform { get { return gameObject.transform ; } }
	}

	public class MonoBehaviour : Component {}
	public class MeshFilter : Component {}
	public class Animation : Component {}

	public class Transform : Component
	{
		public Vector3 position ;
		public Quaternion rotation = Quaternion.identity ;
	}

	public class Light : Component
	{
		public float intensity = 1.0f ;
	}

	public class Renderer : Component
	{
		private Material m_material ;
		public Material material
		{
			get { if (m_material == null) m_material = new Material() ; return m_material ; }
		}
	}

	public class MeshRenderer : Renderer {}
	public class SkinnedMeshRenderer : Renderer {}

	// Plays nothing: keeps the clip, settings and play position as they would be.
	public class AudioSource : Component
	{
		public AudioClip clip ;
		public float volume = 1.0f ;
		public float pitch = 1.0f ;
		public bool loop ;
		public bool ignoreListenerVolume ;

		private bool m_playing ;
		private float m_startTime ;
		private float m_position ;

		public float time
		{
			get { return m_playing ? Time.time - m_startTime : m_position ; }
			set { m_position = value ; m_startTime = Time.time - value ; }
		}

		public bool isPlaying
		{
			get { return m_playing && (loop || clip == null || time < clip.length) ; }
		}

		public void Play() { time = 0 ; m_playing = true ; }
		public void Pause() { m_position = time ; m_playing = false ; }
		public void Stop() { m_playing = false ; m_position = 0 ; }
	}
}
