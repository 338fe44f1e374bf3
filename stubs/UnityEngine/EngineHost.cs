// Stand-in for the Unity 4 player loop: the host part that the example and the tests drive.
// It keeps the scene's live objects, scene builders and prefab templates, runs frames (Start,
// Update, coroutines, 2D trigger contacts, deferred destroys, level loads) and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		internal static bool buildingTemplate;
		internal static string pendingLevel;
		internal static bool quit;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();
		static int frameCount;

		/// <summary>Exceptions the scripts threw; the player logs them and goes on.</summary>
		public static readonly List<string> errors = new List<string>();

		public static bool Quitted { get { return quit; } }

		/// <summary>Empties the world: objects (with OnDisable), input, time, prefs (in memory), scenes.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			contacts.Clear();
			templates.Clear();
			scenes.Clear();
			errors.Clear();
			pendingLevel = null;
			quit = false;
			frameCount = 0;
			Time.now = 0;
			Time.timeScale = 1;
			Input.acceleration = new Vector3(0, 0, 0);
			Input.EndFrame();
			Input.held.Clear();
			AudioListener.volume = 1;
			Application.loadedLevelName = "";
			Social.Active = null;
			PlayerPrefs.Open(null);
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPrefsFile(string path) { PlayerPrefs.Open(path); }
		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		public static IEnumerable<string> Prefs()
		{
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.values) yield return kv.Key + " = " + kv.Value;
		}

		public static IEnumerable<GameObject> LiveObjects() { return objects.ToArray(); }

		public static void Scene(string name, Action build) { scenes[name] = build; }

		/// <summary>Builds a template outside the scene; Resources.Load(path) returns it.</summary>
		public static void Prefab(string path, Func<GameObject> build)
		{
			buildingTemplate = true;
			try { templates[path] = build(); }
			finally { buildingTemplate = false; }
		}

		/// <summary>Loads a scene at once, as the player does with the first one.</summary>
		public static void Load(string name)
		{
			pendingLevel = name;
			LoadPending();
		}

		public static void Touch(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
		}

		/// <summary>A press is down on this frame; a release is up on this frame.</summary>
		public static void Key(string name, bool pressed)
		{
			KeyCode key = Input.Code(name);
			if (pressed) { Input.down.Add(key); Input.held.Add(key); }
			else { Input.held.Remove(key); Input.up.Add(key); }
		}

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

		public static void Frame(float dt)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && !b.destroyed && b.enabled) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && !b.destroyed && b.enabled) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.frame < frameCount && Time.now + 1e-6 >= r.until) Step(r);
			// Contacts are checked here, after Update and coroutines; Unity reports 2D physics
			// contacts in its fixed step, before Update.
			Triggers();
			FlushDestroy();
			LoadPending();
			Input.EndFrame();
		}

		internal static void Enable(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			// Only OnEnable is called; Unity calls Awake before OnEnable when a script comes
			// alive, and this stub never calls Awake.
			behaviours.Add(b);
			Call(b, "OnEnable");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount;
			// Any yielded value other than WaitForSeconds, a Coroutine included, resumes on the
			// next frame here; Unity waits for a yielded Coroutine to finish first.
			r.until = wait != null ? Time.now + wait.seconds : 0;
		}

		internal static GameObject Instantiate(GameObject original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			List<Component> made = new List<Component>();
			GameObject copy = Copy(original, null, made);
			copy.name = original.name + "(Clone)";
			foreach (Component c in made) Enable(c);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, List<Component> made)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.parent = parent;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component k = c.CloneFor(copy);
				copy.components.Add(k);
				made.Add(k);
			}
			foreach (Transform child in original.transform.children.ToArray())
				Copy(child.gameObject, copy.transform, made);
			return copy;
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj != null && !obj.destroyed) pendingDestroy.Add(obj);
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch)
				{
					// A destroyed component gets no OnDisable here, unlike Unity, which calls it
					// on an enabled script.
					if (o is GameObject) DestroyNow((GameObject)o);
					else if (!o.destroyed) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
				}
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components)
			{
				// Scripts get OnDisable but never OnDestroy here; Unity calls OnDestroy after
				// OnDisable.
				if (c is MonoBehaviour) Call((MonoBehaviour)c, "OnDisable");
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		static void LoadPending()
		{
			if (pendingLevel == null) return;
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			FlushDestroy();
			Application.loadedLevelName = level;
			scenes[level]();
		}

		internal static IEnumerable<Collider2D> LiveColliders()
		{
			foreach (GameObject go in objects)
			{
				Collider2D c = go.GetComponent<Collider2D>();
				if (c != null && c.enabled) yield return c;
			}
		}

		/// <summary>OnTriggerEnter2D on both sides, once, when two colliders begin to overlap.</summary>
		static void Triggers()
		{
			// Any two enabled colliders whose boxes overlap trigger here, with no Rigidbody2D or
			// isTrigger flag, both of which Unity requires. Only entry is reported: there is no
			// OnTriggerStay2D or OnTriggerExit2D.
			List<Collider2D> live = new List<Collider2D>(LiveColliders());
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					if (!live[i].bounds.Overlaps2D(live[j].bounds)) continue;
					Tuple<Collider2D, Collider2D> pair = Tuple.Create(live[i], live[j]);
					now.Add(pair);
					if (contacts.Contains(pair)) continue;
					TriggerEnter(live[i], live[j]);
					TriggerEnter(live[j], live[i]);
				}
			contacts = now;
		}

		static void TriggerEnter(Collider2D self, Collider2D other)
		{
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, "OnTriggerEnter2D", other);
		}

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>Script messages are private methods, found by name as Unity does.</summary>
		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			Tuple<Type, string> key = Tuple.Create(b.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			errors.Add(e.ToString());
			Console.WriteLine("[Exception] " + e.GetType().Name + ": " + e.Message);
		}
	}
}
