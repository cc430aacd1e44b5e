// The host's part, which the Unity engine does in the real game: it registers the scenes, loads
// the title scene and plays one frame for each line of standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	/// <summary>The time step of one frame, in seconds.</summary>
	public const float Step = 0.02f;

	public static void Main() {
		Start("Title");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Line(line);
		if (Engine.quit)
			Console.WriteLine("quit");
	}

	/// <summary>Sets the engine up anew and plays the frame that loads the first scene.</summary>
	public static void Start(string scene) {
		Engine.Reset();
		GameManager.resetClass();
		Engine.sceneLoaded = name => Console.WriteLine("scene loaded: " + name);
		Scenes.Register();
		SceneManager.LoadScene(scene);
		Engine.Frame(Step);
	}

	/// <summary>"wait SECONDS", "show", or the keys, buttons and held axes (NAME=VALUE) of one frame.</summary>
	public static void Line(string line) {
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait") {
			int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step);
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Frame(Step);
			return;
		}
		if (words.Length == 1 && words[0] == "show") {
			Show();
			return;
		}
		foreach (string word in words) {
			string[] axis = word.Split('=');
			float value;
			if (Array.IndexOf(Enum.GetNames(typeof(KeyCode)), word) >= 0)
				Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), word));
			else if (Input.IsDefined(word))
				Input.PressButton(word);
			else if (axis.Length == 2 && Input.IsDefined(axis[0]) && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				Input.SetAxis(axis[0], value);
			else
				Console.WriteLine("unknown input: " + word);
		}
		Engine.Frame(Step);
	}

	/// <summary>Prints the scene, each enabled Text and Image, each Slider and each sprite.</summary>
	static void Show() {
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " at " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject go in Engine.Objects) {
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Slider slider = go.GetComponent<Slider>();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (text != null && text.enabled)
				Console.WriteLine("  " + go.name + ": \"" + text.text.Replace("\n", " ") + "\" " + text.color);
			if (image != null && image.enabled && image.sprite != null)
				Console.WriteLine("  " + go.name + ": picture " + image.sprite.name + " " + image.color);
			if (slider != null)
				Console.WriteLine("  " + go.name + ": " + slider.value.ToString("F1", CultureInfo.InvariantCulture));
			if (sprite != null)
				Console.WriteLine("  " + go.name + " at " + go.transform.position + " " + sprite.color);
		}
	}
}
