// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// Plain: nothing is drawn; it keeps the state that the game's scripts read and change.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and transforms keep the scene state that Host drives. A GameObject adds
	/// itself to Host.objects when constructed, and its first component is its Transform. Lifecycle
	/// messages go through Host.Call and Host.WakeTree. Destroy only queues the object: Host
	/// removes it at the end of the frame, and after that it compares equal to null.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// The engine's null: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Host.destroys.Add(new KeyValuePair<Object, double>(obj, Host.now + t)); }

		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Host.WakeTree(this, null);
			return c;
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<Component> wereActive = new List<Component>();
			foreach (Component c in transform.Tree())
				if (c.gameObject.activeInHierarchy) wereActive.Add(c);
			active = value;
			if (value) Host.WakeTree(this, wereActive);
			else if (Host.InScene(this))
				foreach (Component c in wereActive)
					if (c is MonoBehaviour b && b.awoken && b.enabled) Host.Call(c, "OnDisable");
		}

		// The engine refuses to look into a destroyed object.
		void Alive()
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			Alive();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class { return GetComponentInChildren(typeof(T)) as T; }

		public Component GetComponentInChildren(Type type)
		{
			Alive();
			foreach (Component c in transform.Tree())
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, false); }

		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, false); }

		public void BroadcastMessage(string methodName) { Host.Send(this, methodName, null, false, true); }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Live())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined just finds nothing here, unlike Unity, which throws.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.Live())
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren(typeof(T)) as T; }

		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }

		// Called on a copy made by Instantiate, after its fields were copied from the original.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Host.now + time, rate = repeatRate });
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }

		// A method that returns void runs at once; its Coroutine is already finished.
		public Coroutine StartCoroutine(string methodName)
		{
			object result = Host.Call(this, methodName);
			return result as Coroutine ?? new Coroutine { done = true };
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				rotation = worldRotation;
				Host.WakeTree(gameObject, null);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		// World position: the parent's world position plus localPosition.
		public Vector3 position
		{
			// Only the parent's position is added here; the parent's rotation and scale are
			// ignored, unlike Unity, which applies both to localPosition.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			// FromToRotation gives the shortest-arc turn onto the value, unlike Unity's setter,
			// which uses LookRotation and keeps the up direction.
			set { rotation = Quaternion.FromToRotation(Vector3.forward, value); }
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}

		// This transform's object and every object below it, depth first, as their components.
		internal IEnumerable<Component> Tree()
		{
			foreach (Component c in gameObject.components.ToArray()) yield return c;
			foreach (Transform child in children.ToArray())
				foreach (Component c in child.Tree()) yield return c;
		}
	}
}
