// Stand-in for the Unity engine's player loop (UnityEngine): what the engine does between the
// scripts, and what a host (the example or a test) calls to drive it: scenes, frames, input, contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double now;
		internal static int frame;
		internal static object pendingLoad;
		static int building;
		static GameObject pressed;

		// What the engine printed through Debug, and the errors among it.
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> errors = new List<string>();
		public static readonly List<string> openedURLs = new List<string>();
		public static int vibrations;

		// Forgets every object, scene, setting and plugin state: a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.components) c.destroyed = go.destroyed = true;
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); pendingStarts.Clear();
			scenes.Clear(); log.Clear(); errors.Clear(); openedURLs.Clear();
			now = 0; frame = 0; vibrations = 0; pendingLoad = null; pressed = null; building = 0;
			Time.timeScale = 1; Time.deltaTime = 0;
			Application.loadedLevel = -1; Application.loadedLevelName = null;
			Screen.width = 640; Screen.height = 1136;
			Input.mousePosition = Vector3.zero; Input.touches.Clear();
			Physics2D.gravity = new Vector2(0, -9.81f);
			QualitySettings.level = 0;
			PlayerPrefs.DeleteAll();
			Random.InitState(0);
			Prime31.PlayGameServices.Reset();
			Prime31.AdMobAndroid.Reset();
		}

		// Registers a scene in build order with the builder that creates its objects.
		public static void AddScene(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }

		// Creates the objects of a builder, then wakes them together: all Awakes before any Start.
		public static void Build(Action builder)
		{
			building++;
			try { builder(); } finally { building--; }
			foreach (GameObject go in Live().ToArray())
				if (go.transform.parent == null) WakeTree(go, null);
		}

		// An object in no scene: never found and never run, only copied by Instantiate.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		// Loads a scene at once, as the player does at its start.
		public static void Load(object scene)
		{
			pendingLoad = scene;
			LoadPending();
		}

		// One frame of the given length: Starts, Updates, due invokes and coroutines, then the
		// end of the frame (destroys and a pending level load).
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			RunStarts();
			foreach (GameObject go in Live().ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour b && b.started && b.enabled && !b.destroyed) Call(b, "Update");
			foreach (Invocation inv in invokes.ToArray())
			{
				for (int n = 0; n < 1000 && inv.next <= now + 1e-6 && !inv.owner.destroyed; n++)
				{
					if (inv.owner.gameObject.activeInHierarchy) Call(inv.owner, inv.method);
					inv.next += inv.rate;
				}
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.frame < frame && now + 1e-6 >= c.until && !(c.wait is Coroutine w && !w.done)) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			EndOfFrame();
			LoadPending();
			EndOfFrame();
			Input.touches.Clear();
		}

		// Steps frames of the given length until the time has passed.
		public static void Run(float seconds, float frameLength = 0.05f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameLength) Step(frameLength);
		}

		// The pointer goes down on an object at a screen point: OnMouseDown, if it can be clicked.
		public static void Press(GameObject go, Vector2 screenPoint)
		{
			Input.mousePosition = screenPoint;
			pressed = Clickable(go) ? go : null;
			if (pressed != null) Send(go, "OnMouseDown", null, false, false, false);
		}

		// The pointer comes up: OnMouseUp goes to the object that was pressed.
		public static void Release(Vector2 screenPoint)
		{
			Input.mousePosition = screenPoint;
			GameObject go = pressed;
			pressed = null;
			if (go != null && Clickable(go)) Send(go, "OnMouseUp", null, false, false, false);
		}

		public static void Tap(GameObject go)
		{
			Vector2 middle = new Vector2(Screen.width / 2, Screen.height / 2);
			Press(go, middle);
			Release(middle);
		}

		// A drag across the screen that starts on the object: dx pixels to the right (left if negative).
		public static void Swipe(GameObject go, float dx)
		{
			Press(go, new Vector2(Screen.width / 2 - dx / 2, Screen.height / 2));
			Release(new Vector2(Screen.width / 2 + dx / 2, Screen.height / 2));
		}

		// A finger touches the screen for the next frame.
		public static void Touch(Vector2 screenPoint)
		{
			Input.touches.Add(new Touch { position = screenPoint, phase = TouchPhase.Began });
		}

		// Two objects come into contact: each is told of the other.
		public static void Contact(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b }, true, false, false);
			Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a }, true, false, false);
		}

		static bool Clickable(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			foreach (Component c in go.components)
				if (c is Collider col && col.enabled || c is Collider2D col2 && col2.enabled) return true;
			return false;
		}

		internal static bool InScene(GameObject go) { return !go.transform.root.gameObject.prefab; }

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && InScene(go)) yield return go;
		}

		// Wakes the components of an object and its children that are active and not awake yet;
		// those that were inactive before (not in wereActive) are enabled again.
		internal static void WakeTree(GameObject go, ICollection<Component> wereActive)
		{
			if (building > 0 || go.destroyed || !InScene(go)) return;
			foreach (Component c in go.transform.Tree())
			{
				if (!(c is Behaviour b) || c.destroyed || !c.gameObject.activeInHierarchy) continue;
				if (!b.awoken)
				{
					b.awoken = true;
					if (!(b is MonoBehaviour m)) continue;
					Call(m, "Awake");
					Call(m, "Main");
					if (m.enabled && !m.destroyed) Call(m, "OnEnable");
					pendingStarts.Add(m);
				}
				else if (wereActive != null && !wereActive.Contains(c) && b.enabled && b is MonoBehaviour) Call(b, "OnEnable");
			}
		}

		static void RunStarts()
		{
			for (int guard = 0; guard < 100 && pendingStarts.Count > 0; guard++)
			{
				MonoBehaviour[] batch = pendingStarts.ToArray();
				pendingStarts.Clear();
				foreach (MonoBehaviour m in batch)
				{
					if (m.destroyed) continue;
					if (!m.gameObject.activeInHierarchy || !m.enabled) { pendingStarts.Add(m); continue; }
					m.started = true;
					Call(m, "Start");
				}
				if (pendingStarts.All(m => m.destroyed || !m.gameObject.activeInHierarchy || !m.enabled)) break;
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[key] = found;
		}

		// Calls a message on one component, if it has it: returns the method's result (a started
		// Coroutine for a method that returns IEnumerator), or null.
		internal static object Call(Component c, string name) { return Call(c, name, null, false, out _); }

		static object Call(Component c, string name, object arg, bool hasArg, out bool received)
		{
			received = false;
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type p = ps[0].ParameterType;
				if (!hasArg || (arg == null ? p.IsValueType : !p.IsInstanceOfType(arg)))
				{
					LogError(hasArg ? name + " takes a " + p.Name + ", not " + (arg == null ? "null" : arg.GetType().Name) + ": not called" : name + " needs a value: not called");
					received = true;
					return null;
				}
				args = new object[] { arg };
			}
			received = true;
			try
			{
				object result = m.Invoke(c, args);
				return result is IEnumerator e ? StartCoroutine((MonoBehaviour)c, e) : result;
			}
			catch (TargetInvocationException ex)
			{
				LogError(c.GetType().Name + "." + name + ": " + ex.InnerException);
				return null;
			}
		}

		// SendMessage and BroadcastMessage: every component of the object (and its children) that
		// has the method; a message that nobody receives is an error.
		internal static void Send(GameObject go, string name, object arg, bool hasArg, bool children, bool required = true)
		{
			bool any = false;
			IEnumerable<Component> targets = children ? go.transform.Tree() : go.components.ToArray();
			foreach (Component c in targets)
			{
				bool received;
				Call(c, name, arg, hasArg, out received);
				any |= received;
			}
			if (!any && required) LogError("SendMessage " + name + " has no receiver on " + go.name);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception ex)
			{
				LogError(c.owner.GetType().Name + " coroutine: " + ex);
				c.done = true;
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frame;
			c.until = c.wait is WaitForSeconds w ? now + w.seconds : 0;
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= now + 1e-6)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Component c in go.transform.Tree())
			{
				c.destroyed = true;
				c.gameObject.destroyed = true;
				objects.Remove(c.gameObject);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void LoadPending()
		{
			if (pendingLoad == null) return;
			object scene = pendingLoad;
			pendingLoad = null;
			int index = scene is int i ? i : scenes.FindIndex(s => s.Key == (string)scene);
			if (index < 0 || index >= scenes.Count)
			{
				LogError("Level '" + scene + "' couldn't be loaded because it is not in the build settings");
				return;
			}
			foreach (GameObject go in Live().ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Build(scenes[index].Value);
			foreach (GameObject go in Live().ToArray())
				foreach (Component c in go.components.ToArray())
				{
					bool received;
					Call(c, "OnLevelWasLoaded", index, true, out received);
				}
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			WakeTree(copy, null);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				map[c] = n;
			}
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Copies the inspector state of a component; references into the copied hierarchy point to the copy.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.Name == "awoken" || f.Name == "started") continue;
					object value = f.GetValue(from);
					Object mapped;
					if (value is Object o && o != null && map.TryGetValue(o, out mapped)) value = mapped;
					f.SetValue(to, value);
				}
			to.Cloned();
		}

		internal static void LogError(string message)
		{
			errors.Add(message);
			Debug.Log("ERROR: " + message);
		}
	}
}
