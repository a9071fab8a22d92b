// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only the members the game's scripts call. No engine runs here;
// Host drives these objects the way the engine would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Destruction takes effect at once in this stub, unlike Unity, which waits until the
		/// current frame's Update loop has finished.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				Host.objects.Remove(go);
			}
			else
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}

		// A copy of the object with its components and their field values.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					copy.AddComponent((Component)c.MemberwiseClone());
				}
			}
			return copy;
		}

		/// <summary>
		/// The rotation is ignored here, while Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return transform.guiTexture; } }
		public Animation animation { get { return transform.animation; } }
		public AudioSource audio { get { return transform.audio; } }
		public Renderer renderer { get { return transform.renderer; } }
		public Light light { get { return transform.light; } }

		public void SetActive(bool value)
		{
			// This stub only sets the flag; Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return AddComponent(new T());
		}

		// The host's way to attach a script with its inspector fields already set; Awake runs here.
		public T AddComponent<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				behaviour.started = false;
				// Awake runs here even on an inactive object, unlike Unity, which waits until the
				// object is first activated.
				Host.Call(behaviour, "Awake", null);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		// Reaches every behaviour on the object, private methods included.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			// This stub also reaches inactive objects, which Unity's SendMessage skips.
			foreach (Component c in components.ToArray())
			{
				received |= c is MonoBehaviour && Host.Call((MonoBehaviour)c, methodName, value);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(g => g.activeSelf && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.Find(g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
