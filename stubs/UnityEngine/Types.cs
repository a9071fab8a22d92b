// Stand-in for the engine's value types and static services (Time, Input, Application,
// PlayerPrefs, Screen, Random, Mathf, Debug, Social): only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class GUIStyle { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public static class Time
	{
		public static float time, deltaTime, smoothDeltaTime, timeScale = 1;
	}

	// Set by the host for one frame; the frame loop clears the press and the key.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration = new Vector3(0, -1, 0);
		public static bool pressed;
		public static KeyCode released;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetKeyDown(string name)
		{
			return name == "mouse 0" && pressed;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == released;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool hasQuit;

		// Ends the scene's objects but those kept with DontDestroyOnLoad; the host builds the next one.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.keep)
				{
					Object.Destroy(go);
				}
			}
		}

		public static void Quit()
		{
			hasQuit = true;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Random
	{
		static System.Random generator = new System.Random(1);

		public static int seed { set { generator = new System.Random(value); } }

		// The upper bound is left out, as the engine's integer Range does.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		// As the engine's: a value halfway between two whole numbers goes to the even one.
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		// As the engine's: a value under min becomes min, else one over max becomes max.
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0, 1);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	// Stand-in for the platform's game service: it only prints what it would show.
	public static class Social
	{
		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Social: the leaderboard shows");
		}
	}
}
