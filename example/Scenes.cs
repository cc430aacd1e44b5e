// The host's part: the scenes "Title", "Select Players" and "base" and the resources, built in code
// from the scripts in src/. Art and sound are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes and all prefabs in code. Register must run after Engine.Reset, which
/// clears both registries, as Host.Start does.
/// </summary>
public static class Scenes {
	/// <summary>The fighters in their image-slot order (Character.imageReferenceInArray).</summary>
	static readonly string[] Pictures = { "Tesla", "Deadmau5", "Mercalli", "Goku", "Kelly" };
	/// <summary>
	/// Pickup prefab names. Arena also makes each name the pickup's tag, and the tests count
	/// pickups by these tags.
	/// </summary>
	static readonly string[] Pickups = { "LifePower", "DeathPower", "GreenMana", "RedMana", "YellowMana" };

	public static void Register() {
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("Select Players", Selection);
		Engine.RegisterScene("base", Arena);
		foreach (string clip in new[] { "Bonus", "Death", "Malus" })
			Engine.RegisterResource(clip, new AudioClip { name = clip });
		// Prefabs made by Engine.Prefab stay out of Engine.Objects, so they get no messages and no
		// contacts until Instantiate copies them into the scene.
		Engine.RegisterResource("tumb", Shown(Engine.Prefab("tumb")));
		foreach (string name in Pictures) {
			// The 1 by 1 box is what the engine's overlap test uses for this fighter's contacts
			// with any other box.
			GameObject fighter = Shown(Engine.Prefab(name), 1, 1);
			fighter.tag = "Player";
			fighter.AddComponent<Animator>();
			fighter.AddComponent<AudioSource>();
			// The ray is placed 15.5 units ahead, so it reaches back to its fighter.
			GameObject ray = Shown(Engine.Prefab(name + " Ray"), 31, 1);
			// Instantiate copies component fields member by member, so a cloned ray's attacker and
			// a cloned fighter's AttackRay still hold these prefab objects unless the scripts set
			// them again.
			ray.AddComponent<RayScript>().attacker = fighter;
			fighter.AddComponent<AttackAlt>().AttackRay = ray;
			fighter.AddComponent<Movement>();
			// Registered under the plain picture name, which Resources.Load returns.
			Engine.RegisterResource(name, fighter);
		}
	}

	/// <summary>
	/// GameStart gets the Fade object's Animator. FadeClip on that same object watches this
	/// Animator for "fade" and then calls that object's ChangeScene, so the three components must
	/// share one object.
	/// </summary>
	static void Title() {
		GameObject music = new GameObject("Menu Music");
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<MenuMusic>();
		GameObject fade = new GameObject("Fade");
		fade.AddComponent<ChangeScene>();
		fade.AddComponent<FadeClip>();
		new GameObject("Game Start").AddComponent<GameStart>().fadeAnimator = fade.AddComponent<Animator>();
		Label("Title Text", "Press any key");
	}

	static void Selection() {
		// Six hidden slot sprites named "0" to "5". The expression i / 2 * 3 - 3 puts them in
		// pairs at x = -3, 0 and 3 (for i = 4: 2 * 3 - 3 = 3). Even i sits at y = 1.5 and odd i at
		// -1.5, and alpha 0 hides them all.
		for (int i = 0; i < 6; i++)
			Shown(new GameObject(i.ToString()), 0, 0, i / 2 * 3 - 3, i % 2 == 0 ? 1.5f : -1.5f).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		Selector(new GameObject("Player 1 Selection").AddComponent<Player1SelectionSquareUpdate>(), 1, "Q");
		Selector(new GameObject("Player 2 Selection").AddComponent<Player2SelectionSquareUpdate>(), 2, "RightControl");
		Selector(new GameObject("Player 3 Selection").AddComponent<Player3SelectionSquareUpdate>(), 3, "Joystick1Button0");
		Selector(new GameObject("Player 4 Selection").AddComponent<Player4SelectionSquareUpdate>(), 4, "Joystick2Button0");
	}

	/// <summary>
	/// dynamic lets one helper set these same-named fields on four component types; a field one of
	/// them lacks fails only at run time.
	/// </summary>
	static void Selector(dynamic selector, int player, string join) {
		selector.feedbackText = Label("Player " + player + " Text", "Press " + join + " to join");
		selector.selectSound = new AudioClip { name = "select" };
		selector.confirmSound = new AudioClip { name = "confirm" };
		selector.backSound = new AudioClip { name = "back" };
	}

	static void Arena() {
		// With width 0, Shown adds no collider, so the bounds take no part in contacts. The scale
		// only stretches each one to 12 or 20 units.
		Shown(new GameObject("Left Bound"), 0, 0, -10, 0).transform.localScale = new Vector3(1, 12, 1);
		Shown(new GameObject("Right Bound"), 0, 0, 10, 0).transform.localScale = new Vector3(1, 12, 1);
		Shown(new GameObject("Bottom Bound"), 0, 0, 0, -6).transform.localScale = new Vector3(20, 1, 1);
		Shown(new GameObject("Upper Bound"), 0, 0, 0, 6).transform.localScale = new Vector3(20, 1, 1);
		new GameObject("DeathPlayer").AddComponent<AudioSource>();
		SpawnPointsManager spawns = new GameObject("Spawn Points").AddComponent<SpawnPointsManager>();
		// Even i goes at x = -6 and odd i at 6; the first two go at y = 3. So points 1 to 4 are
		// (-6, 3), (6, 3), (-6, -3) and (6, -3).
		for (int i = 0; i < 4; i++) {
			spawns.spawnPoints[i] = new GameObject("Spawn Point " + (i + 1));
			spawns.spawnPoints[i].transform.position = new Vector3(i % 2 == 0 ? -6 : 6, i < 2 ? 3 : -3, 0);
		}
		// One sprite array in Pictures order, shared by all four panels.
		Sprite[] pictures = Pictures.Select(name => new Sprite { name = name }).ToArray();
		PlayerPanel[] panels = new PlayerPanel[4];
		for (int i = 0; i < 4; i++) {
			string name = "Player" + (i + 1);
			panels[i] = new GameObject(name).AddComponent<PlayerPanel>();
			panels[i].number = i;
			panels[i].name = Label(name + " Name", "");
			panels[i].type = Label(name + " Type", "");
			panels[i].life = new GameObject(name + " Life").AddComponent<Slider>();
			panels[i].mana = new GameObject(name + " Mana").AddComponent<Slider>();
			panels[i].pic = new GameObject(name + " Picture").AddComponent<Image>();
			panels[i].characterImages = pictures;
		}
		new GameObject("Players").AddComponent<PlayersInfos>();

		BonusManager bonus = new GameObject("Bonus Manager").AddComponent<BonusManager>();
		// Each pickup prefab gets a 0.5 by 0.5 box; its tag is set to its name just below.
		bonus.bonuses = Pickups.Select(tag => Shown(Engine.Prefab(tag), 0.5f, 0.5f)).ToArray();
		foreach (GameObject pickup in bonus.bonuses)
			pickup.tag = pickup.name;
		bonus.chestObj = Shown(Engine.Prefab("Chest"), 1, 1);
		bonus.chestObj.AddComponent<Animator>();
		Chest chest = bonus.chestObj.AddComponent<Chest>();
		chest.numberOfBonusSpawned = 4;
		// The chest holds the same prefab array that the manager spawns from.
		chest.bonusesContained = bonus.bonuses;
		// Pickups and chests land between the spawn points, which stand at x = -6 and 6.
		bonus.arenaHorLimit = 4.5f;
		bonus.arenaVerLimit = 4.5f;
		bonus.arenaHorLimitChest = 3;
		bonus.arenaVerLimitChest = 3;
		bonus.minSpawnInterval = 3;
		bonus.maxSpawnInterval = 6;
		bonus.chestSpawnInterval = 15;

		DecorationManager decorations = new GameObject("Decorations").AddComponent<DecorationManager>();
		decorations.decorations = new[] { Shown(Engine.Prefab("Rock")), Shown(Engine.Prefab("Bush")) };
		decorations.maxNumberOfDecorations = new[] { 3, 3 };
		// Decorations lie in the frame between the bounds at x = ±10 and y = ±6 and the outer
		// limits of 12 and 8. The first arena test checks this band.
		decorations.arenaHorLimitInner = 10;
		decorations.arenaHorLimitOuter = 12;
		decorations.arenaVerLimitInner = 6;
		decorations.arenaVerLimitOuter = 8;

		GameObject end = new GameObject("Final Screen");
		end.AddComponent<Image>();
		FinalScreen final = end.AddComponent<FinalScreen>();
		final.winner = Label("Winner", "");
		final.snippet = Label("Snippet", "wins the match!");
		final.back = Label("Back", "Return: play again");
		final.again = Label("Again", "Escape: quit");
		final.image = new GameObject("Winner Picture").AddComponent<Image>();
		final.pp = panels[0];
	}

	static Text Label(string name, string text) {
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>Gives an object a blank sprite at (x, y) and, when it has a size, a box collider.</summary>
	static GameObject Shown(GameObject go, float width = 0, float height = 0, float x = 0, float y = 0) {
		go.AddComponent<SpriteRenderer>();
		// Height is read only when width is positive, so width 0 gives no collider whatever the
		// height.
		if (width > 0)
			go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}
}

/// <summary>Plays the fade clip's end event: a second after "fade" is triggered it calls ChangeScene.changeScene().</summary>
public class FadeClip : MonoBehaviour {
	/// <summary>
	/// float.MaxValue means not yet triggered. After the call, end becomes PositiveInfinity, which
	/// Time.time never reaches and which differs from MaxValue. The "fade" trigger stays in the
	/// list, but this keeps it from arming the timer again.
	/// </summary>
	private float end = float.MaxValue;

	void Update () {
		// If "fade" is first seen at time t, end becomes t + 1, so the call comes about 50 frames
		// of 0.02 s later.
		if (end == float.MaxValue && GetComponent<Animator>().triggers.Contains("fade"))
			end = Time.time + 1;
		else if (Time.time >= end) {
			GetComponent<ChangeScene>().changeScene();
			end = float.PositiveInfinity;
		}
	}
}
