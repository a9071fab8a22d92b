// Stand-in for the engine's player loop: it holds the scene's objects and runs frames (Awake on
// AddComponent, Start before the first Update, Update, coroutines, then OnGUI). The example and the
// tests play the engine's part through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frame;

		// A fresh engine: no objects, time at 0, empty PlayerPrefs, and the plug-ins unset.
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			frame = 0;
			Time.time = Time.deltaTime = Time.smoothDeltaTime = 0;
			Time.timeScale = 1;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.acceleration = new Vector3(0, -1, 0);
			Input.pressed = false;
			Input.released = KeyCode.None;
			PlayerPrefs.values.Clear();
			Application.loadedLevelName = null;
			Application.hasQuit = false;
			Screen.width = 1280;
			Screen.height = 720;
			Random.seed = 1;
			StartApp.StartAppWrapper.loaded = false;
			AppLovin.sdkKey = null;
			AppLovin.initialized = false;
			FB.initialized = false;
			FB.IsLoggedIn = false;
		}

		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (Live(b) && b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
				if (Live(b) && b.enabled)
				{
					Call(b, "Update", null);
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!Live(r.owner))
				{
					routines.Remove(r);
				}
				else if (r.frame < frame && Time.time >= r.resumeAt)
				{
					Resume(r);
				}
			}
			GUI.labels.Clear();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (Live(b) && b.enabled)
				{
					Call(b, "OnGUI", null);
				}
			}
			Input.pressed = false;
			Input.released = KeyCode.None;
		}

		// Runs frames of the given length until the seconds have passed.
		public static void Run(float seconds, float step = 0.05f)
		{
			for (float t = 0; t < seconds - step / 2; t += step)
			{
				Frame(step);
			}
		}

		// One frame with a press of the left button (and a touch) at a screen point.
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.pressed = true;
			Frame(0.02f);
		}

		public static void Click(GUIElement element)
		{
			Rect r = element.ScreenRect();
			Click(r.x + r.width / 2, r.y + r.height / 2);
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).ToArray();
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeSelf;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Resume(new Routine { owner = owner, body = body });
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits on scaled time, anything else
		// waits for the next frame.
		static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.body.MoveNext())
			{
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
				r.frame = frame;
				routines.Add(r);
			}
		}

		// Calls a method of the script by name, private ones included; false if it has none.
		internal static bool Call(MonoBehaviour target, string methodName, object value)
		{
			for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length < 2);
				if (m != null)
				{
					try
					{
						m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return true;
				}
			}
			return false;
		}
	}
}
