// Stand-in for Unity's engine (not rebuilt here): the scene's objects, components and the messages
// that Unity sends them, with just the members that the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// For a Component original, the cast to GameObject gives null and this throws. Unity
		/// instead copies the component's GameObject and returns the matching component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object {
			Transform from = (original as GameObject).transform;
			return Instantiate(original, from.position, from.rotation) as T;
		}
		// Copies the object with its children and components, at the root.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The copy keeps the original's name, whereas Unity adds "(Clone)"; lookups by name
			// such as "Bubble 3" depend on this.
			GameObject copy = (original as GameObject).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}
		/// <summary>
		/// Removal happens at once and sends no OnDestroy, whereas Unity destroys after the current
		/// frame's updates and calls OnDestroy. A Component passed here is left in place, whereas
		/// Unity removes it.
		/// </summary>
		public static void Destroy(Object obj) {
			(obj as GameObject)?.Remove();
		}
		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T found) return found;
			return null;
		}
		internal Object Clone() {
			return (Object)MemberwiseClone();
		}
		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals(object other) {
			return base.Equals(other);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}
		public void SetActive(bool value) {
			activeSelf = value;
			Wake();
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Wake();
			return component;
		}
		// Finds only active objects.
		public static GameObject Find(string name) {
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}
		// Sends Awake, once, to the behaviours that are active in the hierarchy.
		internal void Wake() {
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken) {
					b.awoken = true;
					b.Send("Awake");
				}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Wake();
		}
		internal GameObject Copy() {
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1)) {
				Component clone = (Component)c.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.SetParent(copy.transform);
			return copy;
		}
		internal void Remove() {
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
			transform.SetParent(null);
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public void SetParent(Transform parent) {
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class RectTransform : Transform {
	}

	public class MonoBehaviour : Component {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}
		static readonly List<Routine> routines = new List<Routine>();
		internal bool awoken, started;
		public bool enabled = true;

		// Runs to the first yield at once; the frames resume it.
		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { owner = this, steps = routine };
			if (Advance(r)) routines.Add(r);
		}
		public void StopAllCoroutines() {
			routines.RemoveAll(r => r.owner == this);
		}
		static bool Advance(Routine r) {
			if (!r.steps.MoveNext()) return false;
			r.resumeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}
		internal void Send(string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
			if (method != null) ((System.Action)method.CreateDelegate(typeof(System.Action), this))();
		}
		bool running {
			get { return enabled && !destroyed && gameObject.activeInHierarchy; }
		}
		// One frame: Start before a behaviour's first Update, Update for each active one, then the
		// coroutines whose wait has passed.
		internal static void RunFrame() {
			MonoBehaviour[] live = GameObject.all.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.running) {
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in live)
				if (b.started && b.running) b.Send("Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed || (Time.time >= r.resumeAt && !Advance(r))) routines.Remove(r);
		}
	}

	public static class Time {
		public static float time { get; private set; }

		// For the host, beyond Unity: runs one frame after moving the clock on by step seconds.
		public static void RunFrame(float step) {
			time += step;
			MonoBehaviour.RunFrame();
		}
	}
}
