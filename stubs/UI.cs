// Stand-in for the Unity engine: UI elements and scene loading, with only the members that the
// scripts in src/ call. It is not the engine: nothing is drawn; see README.md.
using System;

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Slider : Behaviour {
		private float _value;
		public float minValue = 0;
		public float maxValue = 1;

		/// <summary>Kept between minValue and maxValue.</summary>
		public float value {
			get { return _value; }
			set { _value = Math.Max(minValue, Math.Min(maxValue, value)); }
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		/// <summary>Loads the scene registered under that name at the end of the frame.</summary>
		public static void LoadScene(string sceneName) {
			Engine.pendingScene = sceneName;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = Engine.sceneName };
		}
	}
}
