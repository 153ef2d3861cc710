// Stand-in for the Unity engine's built-in components and assets (UnityEngine): cameras, sound,
// animation, 2D bodies, colliders, renderers and texts. Plain: they keep state, they draw and play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// An orthographic camera: the screen point maps to the world point under it, looking forward.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			float x = p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect;
			float y = p.y + (position.y / Screen.height * 2 - 1) * orthographicSize;
			return new Ray { origin = new Vector3(x, y, p.z), direction = Vector3.forward };
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		[NonSerialized] double playedAt = double.MinValue;
		// Every clip this source has sounded, in order: what a listener would have heard.
		[NonSerialized] public List<string> played = new List<string>();

		public bool isPlaying { get { return clip != null && Host.now < playedAt + clip.length; } }

		public void Play()
		{
			playedAt = Host.now;
			if (clip != null) played.Add(clip.name);
		}

		public void Stop() { playedAt = double.MinValue; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip.name); }
	}

	public class AnimationState
	{
		public float speed = 1;
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		[NonSerialized] string playing;
		[NonSerialized] double playedAt;

		// The state of a clip; the host sets its length as the clip asset would.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play(string animation)
		{
			playing = animation;
			playedAt = Host.now;
			return true;
		}

		public void CrossFade(string animation)
		{
			if (!IsPlaying(animation)) Play(animation);
		}

		public bool IsPlaying(string name)
		{
			return playing == name && Host.now < playedAt + this[name].length / Math.Abs(this[name].speed);
		}

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> own = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) own[s.Key] = new AnimationState { speed = s.Value.speed, length = s.Value.length };
			states = own;
			playing = null;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public bool fixedAngle;
		public float mass = 1;

		// The force acts for this frame: the velocity gains force times the step over the mass.
		public void AddForce(Vector2 force) { velocity = velocity + force * Time.deltaTime / mass; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;

		// Hits when the ray's point lies inside the collider's box.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { collider = this };
			Vector3 c = transform.position, s = transform.localScale;
			return enabled && Math.Abs(ray.origin.x - c.x) <= size.x * s.x / 2 && Math.Abs(ray.origin.y - c.y) <= size.y * s.y / 2;
		}
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider
	{
		public bool convex;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[NonSerialized] Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public TextAnchor anchor;
		public Font font;
		[NonSerialized] Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}
}
