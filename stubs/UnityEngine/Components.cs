// Stand-in for the engine's built-in components (GUI elements, GUI, Animation, AudioSource,
// Renderer, Light, Collider, Camera, Physics) and UnityEngine.UI's Text and Image: plain state,
// timed by Time.time, with screen-space hit tests in place of a renderer and a physics engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		public Rect pixelInset;

		// transform.position is a fraction of the screen; pixelInset is added to it in pixels.
		internal Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return ScreenRect().Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color;
	}

	public class GUIText : GUIElement
	{
		public string text;
	}

	public static class GUI
	{
		// What OnGUI drew this frame, so that a host can print what is on screen.
		public static List<string> labels = new List<string>();

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		// True in the frame whose click falls in the rect; GUI coordinates run from the top.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			labels.Add(text);
			return Input.pressed && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		internal float length, startedAt = float.NegativeInfinity;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				states.TryGetValue(name, out state);
				return state;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { length = clip.length };
		}

		public bool Play(string name)
		{
			if (this[name] == null)
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			playing = name;
			this[name].startedAt = Time.time;
			return true;
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		// True until the clip's length, at its speed, has run out.
		public bool IsPlaying(string name)
		{
			return name == playing && Time.time < this[name].startedAt + this[name].length / this[name].speed;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float endsAt = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time < endsAt; } }

		public void Play()
		{
			endsAt = clip == null ? endsAt : Time.time + clip.length;
		}

		public void Stop()
		{
			endsAt = float.NegativeInfinity;
		}

		public void PlayOneShot(AudioClip shot)
		{
			endsAt = shot == null ? endsAt : System.Math.Max(endsAt, Time.time + shot.length);
		}
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }
	public class Light : Behaviour { }

	// A box collider: the box is its transform's position (centre) and localScale, in screen space.
	public class Collider : Component { }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;

		public Transform transform { get { return collider.transform; } }
	}

	// The main camera looks straight into the screen from z = 0.
	public class Camera : Behaviour
	{
		public static Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position, direction = new Vector3(0, 0, 1) };
		}
	}

	public static class Physics
	{
		// The hit is the nearest active collider on a layer in the mask whose box holds the point.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Host.objects)
			{
				Collider c = go.GetComponent<Collider>();
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float z = p.z - ray.origin.z;
				if (c != null && go.activeSelf && (layerMask & 1 << go.layer) != 0 && z >= 0 && z <= distance
					&& (hitInfo.collider == null || p.z < hitInfo.point.z)
					&& new Rect(p.x - s.x / 2, p.y - s.y / 2, s.x, s.y).Contains(ray.origin))
				{
					hitInfo = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, p.z) };
				}
			}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
