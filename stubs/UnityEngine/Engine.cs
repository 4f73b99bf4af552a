// Stand-in for the Unity engine, not the engine: the objects and components of the open scene, and the
// frame loop (Start, Update, OnGUI, invokes, coroutines, timed destroys, scene loads) that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy(Object obj, float t) {
			if(obj is GameObject go)
				Engine.later(t, go, () => Engine.remove(go));
		}

		/// <summary>
		/// Copies a GameObject with its components and children into the open scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.copy((GameObject)original, original.name + "(Clone)", null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			if(target is GameObject go)
				go.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { active = value; }

		/// <summary>
		/// Active only while every parent is; a prefab never is.
		/// </summary>
		public bool activeInHierarchy {
			get { return active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components)
				if(c is T t)
					return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component copy(GameObject to) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = to;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Calls the named method, private ones too, after t game seconds.
		/// </summary>
		public void Invoke(string methodName, float time) {
			Engine.later(time, gameObject, () => call(methodName));
		}

		/// <summary>
		/// Runs to the first yield now; resumes after a WaitForSeconds in game time, else next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			if(routine.MoveNext())
				Engine.later(routine.Current is WaitForSeconds w ? w.seconds : 0, gameObject, () => StartCoroutine(routine));
		}

		/// <summary>
		/// An exception is printed and the frame goes on, as the engine's console does.
		/// </summary>
		internal void call(string method) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(this, null); }
			catch(TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + " in " + GetType().Name + "." + method + ": " + e.InnerException.Message); }
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's side: registers the scenes by build index, opens one and runs frames.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static List<(float due, int frame, GameObject owner, Action act)> timers = new List<(float, int, GameObject, Action)>();
		static int frames;
		internal static int loading = -1;

		public static void register(int index, string name, Action build) {
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>
		/// Opens a scene afresh, as the editor's play button does: nothing of the last one is kept, and
		/// time and sound run.
		/// </summary>
		public static void open(int index) {
			objects.Clear();
			timers.Clear();
			Time.timeScale = 1;
			AudioListener.pause = false;
			load(index);
		}

		static void load(int index) {
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			scenes[index].Value?.Invoke();
			Console.WriteLine("scene " + index + " " + scenes[index].Key + " loaded");
		}

		/// <summary>
		/// Keeps an object out of the scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject prefab(GameObject o) {
			o.prefab = true;
			return o;
		}

		/// <summary>
		/// Runs one frame of the given real seconds, with the host's button click after the scripts'
		/// Update, as an event system's; true when it ended in a scene load.
		/// </summary>
		public static bool frame(float seconds, Action click) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			frames++;
			Input.next();
			each("Start", false);
			each("Update", true);
			click?.Invoke();
			timers.RemoveAll(t => !objects.Contains(t.owner));
			foreach(var t in timers.ToArray())
				if(t.frame < frames && t.due <= Time.time && objects.Contains(t.owner)) {
					timers.Remove(t);
					t.act();
				}
			GUI.drawn.Clear();
			each("OnGUI", true);
			if(loading < 0)
				return false;
			objects.RemoveAll(o => !o.kept);
			int index = loading;
			loading = -1;
			load(index);
			return true;
		}

		/// <summary>
		/// Calls the method on each behaviour enabled and active at that moment, and started or not.
		/// </summary>
		static void each(string method, bool started) {
			foreach(GameObject o in objects.ToArray())
				foreach(Component c in o.components.ToArray())
					if(c is MonoBehaviour b && b.enabled && b.started == started && o.activeInHierarchy && objects.Contains(o)) {
						b.started = true;
						b.call(method);
					}
		}

		internal static void later(float t, GameObject owner, Action act) {
			timers.Add((Time.time + t, frames, owner, act));
		}

		internal static void remove(GameObject o) {
			objects.Remove(o);
			foreach(GameObject child in objects.FindAll(c => c.transform.parent == o.transform))
				remove(child);
		}

		internal static GameObject copy(GameObject o, string name, Transform parent) {
			GameObject c = new GameObject(name) { tag = o.tag, active = o.active };
			c.components.Clear();
			foreach(Component k in o.components)
				c.components.Add(k.copy(c));
			c.transform = (Transform)c.components[0];
			c.transform.parent = parent;
			foreach(GameObject child in objects.ToArray())
				if(child.transform.parent == o.transform)
					copy(child, child.name, c.transform);
			return c;
		}
	}
}
