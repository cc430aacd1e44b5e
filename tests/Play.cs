using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and GameManager hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes from input lines, as the program's start does.</summary>
static class Play {
	public static void Lines(params string[] lines) {
		foreach (string line in lines) {
			Host.Line(line);
			Assert.Equal(0, Engine.errors);
		}
	}

	/// <summary>Player 1 picks Goku and player 2 Tesla; they stand at (-6, 3) and (6, 3), both facing right.</summary>
	public static void Match() {
		Host.Start("Select Players");
		Lines("Q", "Q", "RightControl", "RightControl", "Space", "wait 0.1");
	}

	public static string Scene { get { return SceneManager.GetActiveScene().name; } }

	public static T Get<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Text Text(string name) {
		return Get<Text>(name);
	}

	public static Color Slot(int slot) {
		return Get<SpriteRenderer>(slot.ToString()).color;
	}

	public static int Count(string name) {
		return Engine.Objects.Count(go => go.name == name);
	}
}
