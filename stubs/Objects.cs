// Stand-in for the Unity engine: objects, components and the behaviours' coroutines, with only
// the members that the scripts in src/ call. It is not the engine; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Copies a GameObject with all its components and their field values, named "NAME(Clone)".</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			if (source == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component c in source.components) {
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			return copy as T;
		}

		/// <summary>Removes a GameObject at the end of the frame; null or a removed object is passed over.</summary>
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go != null && !go.destroyed)
				go.dying = true;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in Engine.live)
				foreach (Component c in go.components)
					if (c is T found)
						return found;
			return null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept, dying, destroyed;

		/// <summary>A new object in the current scene.</summary>
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (!asset)
				Engine.live.Add(this);
		}

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) {
			return Engine.live.Find(go => go.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Coroutine { }

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		/// <summary>Runs the routine up to its first yield now; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { steps = routine };
			if (Engine.Advance(this, r))
				routines.Add(r);
			return new Coroutine();
		}

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	internal class Routine {
		public IEnumerator steps;
		public double resumeAt;
	}

	public class SpriteRenderer : Component {
		public bool flipX;
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>Keeps the triggers and bools it is given so the host and tests can read them.</summary>
	public class Animator : Behaviour {
		public List<string> triggers = new List<string>();
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name) {
			triggers.Add(name);
		}

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		internal override Component Copy() {
			Animator copy = (Animator)base.Copy();
			copy.triggers = new List<string>();
			copy.bools = new Dictionary<string, bool>();
			return copy;
		}
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Shader : Object { }

	/// <summary>Plays nothing: it keeps whether it is playing.</summary>
	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip) {
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D {
		public GameObject gameObject { get; private set; }
		public Collider2D collider { get; private set; }

		internal Collision2D(Collider2D other) {
			collider = other;
			gameObject = other.gameObject;
		}
	}
}
