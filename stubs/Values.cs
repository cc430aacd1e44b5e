// Stand-in for the Unity engine: values, input, time, randomness and resources, with only the
// members that the scripts in src/ call. It is not the engine; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static float Sign(float f) {
			return f >= 0 ? 1 : -1;
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		/// <summary>A whole number from min up to max, max left out.</summary>
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		/// <summary>A number from min to max, both in.</summary>
		public static float Range(float min, float max) {
			return min + (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24)) * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public enum KeyCode {
		Space, Return, Escape, Q, E, W, A, S, D, RightControl, RightShift,
		UpArrow, DownArrow, LeftArrow, RightArrow,
		Joystick1Button0, Joystick1Button1, Joystick2Button0, Joystick2Button1
	}

	/// <summary>Answers what the host fed for the current frame; an axis keeps its value until fed again.</summary>
	public static class Input {
		private static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static HashSet<string> buttons = new HashSet<string>();
		private static Dictionary<string, float> axes = new Dictionary<string, float>();

		private static HashSet<string> defined = new HashSet<string>();

		/// <summary>The project's Input Manager names: Fire_P0..3, Hor_P0..3 and Ver_P0..3.</summary>
		static Input() {
			for (int i = 0; i < 4; i++) {
				defined.Add("Fire_P" + i);
				defined.Add("Hor_P" + i);
				defined.Add("Ver_P" + i);
			}
		}

		public static bool IsDefined(string name) {
			return defined.Contains(name);
		}

		public static bool anyKeyDown { get { return keys.Count > 0 || buttons.Count > 0; } }

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}

		public static bool GetButtonDown(string name) {
			Check(name);
			return buttons.Contains(name);
		}

		public static float GetAxis(string name) {
			Check(name);
			float value;
			return axes.TryGetValue(name, out value) ? value : 0;
		}

		public static float GetAxisRaw(string name) {
			return GetAxis(name);
		}

		public static void Press(KeyCode key) {
			keys.Add(key);
		}

		public static void PressButton(string name) {
			Check(name);
			buttons.Add(name);
		}

		public static void SetAxis(string name, float value) {
			Check(name);
			axes[name] = value;
		}

		private static void Check(string name) {
			if (!IsDefined(name))
				throw new ArgumentException("Input Axis " + name + " is not setup.");
		}

		internal static void Clear() {
			keys.Clear();
			buttons.Clear();
		}

		internal static void Reset() {
			Clear();
			axes.Clear();
		}
	}

	public static class Resources {
		/// <summary>What the host registered under that name, or null.</summary>
		public static Object Load(string path) {
			Object asset;
			return Engine.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}
}
