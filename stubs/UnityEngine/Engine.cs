// Stand-in for the Unity engine, a host that is not rebuilt: game objects, components and the small frame
// loop that the host drives. Messages (Awake, Start, Update, OnTriggerEnter, OnTriggerExit) are the scripts'
// own methods, found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// Only game objects are destroyed, at the end of the frame.
		public static void Destroy(Object obj) {
			// Destroying a component does nothing here, while Unity removes that component.
			if(obj is GameObject g)
				Engine.destroyed.Add(g);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) {
			// Only an exact name and the object's own active flag are checked; Unity's Find also
			// takes paths and skips objects under an inactive parent.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.active);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(Engine.loaded)
				Engine.Send(component, "Awake");
			return component;
		}

		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable message is sent.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
		}

		public bool activeSelf { get { return active; } }
		public Light light { get { return GetComponent<Light>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Coroutine c = new Engine.Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's side of the engine: Load builds a scene and wakes it, Frame runs one frame.
	/// </summary>
	public static class Engine {
		internal class Coroutine {
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal float wake;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loaded;
		static float time;
		static HashSet<(BoxCollider mover, BoxCollider trigger)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static void Load(Action build) {
			objects.Clear();
			destroyed.Clear();
			coroutines.Clear();
			touching.Clear();
			loaded = false;
			build();
			loaded = true;
			foreach(Component c in objects.ToList().SelectMany(g => g.components))
				Send(c, "Awake");
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach(MonoBehaviour m in Active<MonoBehaviour>().Where(m => !m.started)) {
				m.started = true;
				Send(m, "Start");
			}
			foreach(Rigidbody body in Active<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			Triggers();
			foreach(MonoBehaviour m in Active<MonoBehaviour>())
				if(m.started && m.gameObject.activeSelf)
					Send(m, "Update");
			foreach(Coroutine c in coroutines.ToList())
				if(c.wake <= time)
					Step(c);
			foreach(GameObject g in destroyed) {
				Remove(g.transform);
				g.transform.parent = null;
			}
			destroyed.Clear();
		}

		internal static List<T> Active<T>() {
			return objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();
		}

		internal static void Send(Component c, string message, params object[] args) {
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
		}

		internal static void Step(Coroutine c) {
			// A coroutine ends here only when its owner is destroyed or it finishes; Unity also
			// stops it when the object is deactivated.
			if(!objects.Contains(c.owner.gameObject) || !c.routine.MoveNext()) {
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.wake = time + (wait == null ? 0 : wait.seconds);
		}

		static void Remove(Transform t) {
			objects.Remove(t.gameObject);
			foreach(Transform child in t.children)
				Remove(child);
		}

		// A CharacterController's box, or the box of an object with a Rigidbody, touching a trigger box.
		static void Triggers() {
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			List<BoxCollider> boxes = Active<BoxCollider>();
			foreach(BoxCollider mover in boxes.Where(b => b is CharacterController || b.GetComponent<Rigidbody>() != null))
				foreach(BoxCollider trigger in boxes)
					if(trigger.isTrigger && trigger.gameObject != mover.gameObject && mover.Overlaps(trigger))
						now.Add((mover, trigger));
			foreach(var pair in now.Where(p => !touching.Contains(p)))
				SendBoth(pair, "OnTriggerEnter");
			foreach(var pair in touching.Where(p => !now.Contains(p) && Alive(p.mover) && Alive(p.trigger)))
				SendBoth(pair, "OnTriggerExit");
			touching = now;
		}

		static bool Alive(Component c) {
			return c.gameObject.activeSelf && objects.Contains(c.gameObject);
		}

		static void SendBoth((BoxCollider mover, BoxCollider trigger) pair, string message) {
			foreach(MonoBehaviour m in pair.trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
				Send(m, message, pair.mover);
			foreach(MonoBehaviour m in pair.mover.gameObject.components.OfType<MonoBehaviour>().ToList())
				Send(m, message, pair.trigger);
		}
	}
}
