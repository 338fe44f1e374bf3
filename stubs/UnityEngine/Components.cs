// Stand-in for the Unity 4 engine (UnityEngine.dll): renderers, texts, sprites, animator, audio,
// the orthographic camera and 2D colliders. Nothing is drawn or played: the state is kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;

		/// <summary>One world unit of placeholder art, scaled, centred on the object.</summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		internal override Component CloneFor(GameObject owner)
		{
			Animator copy = (Animator)base.CloneFor(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The live object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.objects)
					if (!go.destroyed && go.tag == "MainCamera") return go.GetComponent<Camera>();
				return null;
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Collider2D : Behaviour
	{
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class BoxCollider2D : Collider2D { }

	public static class Physics2D
	{
		/// <summary>The live collider holding the point, lowest z first; null when none does.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D found = null;
			foreach (Collider2D c in EngineHost.LiveColliders())
				if (c.bounds.Contains2D(point) && (found == null || c.transform.position.z < found.transform.position.z))
					found = c;
			return found;
		}
	}
}
