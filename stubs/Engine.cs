// Stand-in for the Unity engine: the frame loop, the scene and resource registries, and the calls
// the host uses to feed it. It is not the engine: it draws and plays nothing; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> live = new List<GameObject>();
		internal static double time;
		internal static float deltaTime;
		internal static string sceneName = "";
		internal static string pendingScene;
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		private static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Set by Application.Quit: the host ends its frame loop.</summary>
		public static bool quit;
		/// <summary>How many script messages have thrown.</summary>
		public static int errors;
		/// <summary>Called with the scene's name when a scene has been built.</summary>
		public static Action<string> sceneLoaded;

		public static IReadOnlyList<GameObject> Objects { get { return live; } }

		/// <summary>Starts over: no objects, scenes, resources, input or time.</summary>
		public static void Reset() {
			live.Clear();
			scenes.Clear();
			resources.Clear();
			contacts.Clear();
			Input.Reset();
			time = 0;
			deltaTime = 0;
			sceneName = "";
			pendingScene = null;
			quit = false;
			errors = 0;
		}

		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		public static void RegisterResource(string name, Object asset) {
			resources[name] = asset;
		}

		/// <summary>An object that stays out of the scene, to be instantiated (a prefab).</summary>
		public static GameObject Prefab(string name) {
			return new GameObject(name, true);
		}

		/// <summary>One frame: Start, Update, coroutines, LateUpdate, 2D contacts, then removals and scene loads.</summary>
		public static void Frame(float step) {
			deltaTime = step;
			time += step;
			// Objects are only removed at the frame's end, so all of these stay live through it.
			GameObject[] objects = live.ToArray();
			MonoBehaviour[] behaviours = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.enabled) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled)
					Send(b, "Update");
			foreach (MonoBehaviour b in behaviours)
				foreach (Routine r in b.routines.ToArray())
					if (time + 1e-6 >= r.resumeAt && !Advance(b, r))
						b.routines.Remove(r);
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled)
					Send(b, "LateUpdate");
			Contacts(objects);
			foreach (GameObject go in live.Where(go => go.dying).ToArray())
				Remove(go);
			if (pendingScene != null)
				Load();
			Input.Clear();
		}

		/// <summary>Boxes of objects that were in the scene at the frame's start and begin to overlap now.</summary>
		private static void Contacts(GameObject[] objects) {
			BoxCollider2D[] boxes = objects.Select(go => go.GetComponent<BoxCollider2D>())
				.Where(box => box != null && box.enabled).ToArray();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (!Overlap(a, b) || a.gameObject.dying || b.gameObject.dying)
						continue;
					now.Add((a.gameObject, b.gameObject));
					if (contacts.Contains((a.gameObject, b.gameObject)))
						continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
						Send(m, "OnCollisionEnter2D", new Collision2D(b));
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray())
						Send(m, "OnCollisionEnter2D", new Collision2D(a));
				}
			contacts = now;
		}

		private static bool Overlap(BoxCollider2D a, BoxCollider2D b) {
			Transform ta = a.transform, tb = b.transform;
			float width = (Math.Abs(a.size.x * ta.localScale.x) + Math.Abs(b.size.x * tb.localScale.x)) / 2;
			float height = (Math.Abs(a.size.y * ta.localScale.y) + Math.Abs(b.size.y * tb.localScale.y)) / 2;
			return Math.Abs(ta.position.x - tb.position.x) < width && Math.Abs(ta.position.y - tb.position.y) < height;
		}

		private static void Remove(GameObject go) {
			go.destroyed = true;
			live.Remove(go);
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>())
				m.routines.Clear();
		}

		/// <summary>Removes the scene's objects but the kept ones and builds the named scene.</summary>
		private static void Load() {
			string name = pendingScene;
			pendingScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered.");
				return;
			}
			foreach (GameObject go in live.Where(go => !go.kept).ToArray())
				Remove(go);
			sceneName = name;
			build();
			if (sceneLoaded != null)
				sceneLoaded(name);
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Advance(MonoBehaviour owner, Routine r) {
			try {
				if (!r.steps.MoveNext())
					return false;
			} catch (Exception e) {
				Report(owner, "coroutine", e);
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = time + (wait != null ? wait.seconds : 1e-5);
			return true;
		}

		/// <summary>Calls a message on a behaviour, private or public; what it throws is printed.</summary>
		private static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo method;
			if (!messages.TryGetValue((b.GetType(), message), out method)) {
				method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(b.GetType(), message)] = method;
			}
			if (method == null)
				return;
			try {
				method.Invoke(b, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report(b, message, e.InnerException);
			}
		}

		private static void Report(MonoBehaviour b, string message, Exception e) {
			errors++;
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + message + ")");
		}
	}
}
