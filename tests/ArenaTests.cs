/*
 * xUnit facts that start a match with Play.Match and feed it input lines in the host's format.
 * Each line is one frame of 0.02 s, and "wait S" is S / 0.02 frames. The facts then read back
 * positions, panel texts, GameManager's static players and the objects left in Engine.Objects.
 * Timing asserts bracket an event between two waits, such as a ray's hit landing between 0.5 and
 * 0.7 s after firing. In the asserts, Goku is player 1 at players[0] and Tesla is player 2 at
 * players[1].
 */
using System;
using System.Linq;
using Classes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests {
	/// <summary>
	/// Same names as Scenes.Pickups, which Arena makes the pickups' tags. Prefabs are not in
	/// Engine.Objects, so only spawned copies, which keep the tag, are counted.
	/// </summary>
	static readonly string[] PickupTags = { "LifePower", "DeathPower", "GreenMana", "RedMana", "YellowMana" };

	static int Pickups() {
		return Engine.Objects.Count(go => PickupTags.Contains(go.tag));
	}

	/// <summary>Player 1's ray takes Tesla's last 10 life.</summary>
	static Animator KillTesla() {
		// Taken before the kill, because the clone then leaves the scene and Find no longer
		// returns it.
		Animator tesla = Play.Get<Animator>("Tesla(Clone)");
		// A ray hit takes 15, as the fire test shows, so 10 life reaches zero.
		GameManager.players[1].life = 10;
		Play.Lines("Fire_P0", "wait 0.7");
		return tesla;
	}

	[Fact]
	public void EachPickedFighterSpawnsWithItsPanelAndDecorationsLieInTheBand() {
		Play.Match();
		// Spawn points 1 and 2 from Scenes.Arena.
		Assert.Equal(new Vector3(-6, 3, 0), GameObject.Find("Goku(Clone)").transform.position);
		Assert.Equal(new Vector3(6, 3, 0), GameObject.Find("Tesla(Clone)").transform.position);
		Assert.Same(GameManager.players[1], Play.Get<Movement>("Tesla(Clone)")._meData);
		Assert.Same(GameManager.players[1], Play.Get<AttackAlt>("Tesla(Clone)")._meData);
		Assert.Equal("Tesla", Play.Text("Player2 Name").text);
		Assert.Equal("Energy waves", Play.Text("Player2 Type").text);
		Assert.Equal(GameManager.waveTypesColors[0], Play.Text("Player2 Type").color);
		Assert.Equal(100, Play.Get<Slider>("Player2 Life").value);
		Assert.InRange(Play.Get<Slider>("Player2 Mana").value, 50, 51);
		Assert.Equal("Tesla", Play.Get<Image>("Player2 Picture").sprite.name);
		Assert.Equal("No player", Play.Text("Player3 Name").text);
		// Each decoration must be outside the bounds (10 and 6) on at least one axis and inside
		// the outer limits (12 and 8) on both.
		foreach (GameObject decoration in Engine.Objects.Where(go => go.name == "Rock(Clone)" || go.name == "Bush(Clone)")) {
			float x = Math.Abs(decoration.transform.position.x), y = Math.Abs(decoration.transform.position.y);
			Assert.True(x <= 12 && y <= 8 && (x >= 10 || y >= 6), decoration.transform.position.ToString());
		}
	}

	[Fact]
	public void AxesMoveAndTurnTheFighterWithinTheBoundsAndManaRegenerates() {
		Play.Match();
		Transform goku = GameObject.Find("Goku(Clone)").transform;
		// One frame at axis 1 moves Goku 0.07, which is 3.5 units per second at 0.02 s a frame.
		// The next line feeds 0 because an axis keeps its value.
		Play.Lines("Hor_P0=1", "Hor_P0=0");
		Assert.Equal(-5.93f, goku.position.x, 3);
		Assert.False(Play.Get<SpriteRenderer>("Goku(Clone)").flipX);
		Play.Lines("Hor_P0=-1 Ver_P0=1", "wait 3", "Hor_P0=0 Ver_P0=0");
		Assert.True(Play.Get<SpriteRenderer>("Goku(Clone)").flipX);
		// Three seconds up and left would move Goku over 10 units, but x stops near -9 and y near
		// 5. That is one unit inside the left bound at -10 and the upper bound at 6.
		Assert.InRange(goku.position.x, -9f, -8.93f);
		Assert.InRange(goku.position.y, 4.93f, 5f);
		GameManager.players[0].mana = 99.5f;
		// Regeneration stops at 100.
		Play.Lines("wait 1");
		Assert.Equal(100, GameManager.players[0].mana);
	}

	[Fact]
	public void FireCostsManaLocksMovementAndTheLiveRayHurtsTheOtherFighter() {
		Play.Match();
		Play.Lines("Fire_P0", "Hor_P0=1");
		Assert.InRange(GameManager.players[0].mana, 40, 40.3f);
		// Goku at x = -6 plus the ray's 15.5 units ahead gives 9.5.
		Assert.Equal(new Vector3(9.5f, 3, 0), GameObject.Find("Goku Ray(Clone)").transform.position);
		Play.Lines("wait 0.5", "Hor_P0=0");
		// Hor_P0 stayed at 1 for 0.5 s, yet Goku has not moved while the attack locks him.
		Assert.Equal(-6, GameObject.Find("Goku(Clone)").transform.position.x);
		Assert.Equal(100, GameManager.players[1].life);
		Play.Lines("wait 0.2");
		Assert.Equal(85, GameManager.players[1].life);
		Assert.Equal(100, GameManager.players[0].life);
		Assert.InRange(GameManager.players[0].mana, 50, 51);
		Assert.False(Play.Get<Movement>("Goku(Clone)").locked);
		// Tesla faces left after one frame, so its ray is flipped and hits Goku for 9.
		Play.Lines("Hor_P1=-1", "Hor_P1=0", "Fire_P1", "wait 0.2");
		Assert.True(GameObject.Find("Tesla Ray(Clone)").GetComponent<SpriteRenderer>().flipX);
		Assert.Equal(91, GameManager.players[0].life);
		GameManager.players[0].mana = 5;
		// At 5 mana, firing neither spends mana nor locks movement; mana only regenerates, by
		// about 1 over the second waited.
		Play.Lines("wait 1", "Fire_P0");
		Assert.InRange(GameManager.players[0].mana, 6, 6.1f);
		Assert.False(Play.Get<Movement>("Goku(Clone)").locked);
	}

	[Fact]
	public void ARayIsGoneTwoSecondsAfterItsAttack() {
		Play.Match();
		Play.Lines("Fire_P0", "wait 1.9");
		Assert.Equal(1, Play.Count("Goku Ray(Clone)"));
		Play.Lines("wait 0.2");
		Assert.Equal(0, Play.Count("Goku Ray(Clone)"));
	}

	[Fact]
	public void PickupsAndChestsComeInTimeAndGiveTheirEffects() {
		Play.Match();
		Play.Lines("wait 3.7");
		Assert.Equal(0, Pickups());
		Play.Lines("wait 0.3");
		Assert.Equal(1, Pickups());
		Play.Lines("wait 15.8");
		Assert.Equal(0, Play.Count("Chest(Clone)"));
		Play.Lines("wait 0.3");
		Assert.Equal(1, Play.Count("Chest(Clone)"));

		BonusManager manager = GameObject.FindObjectOfType<BonusManager>();
		// Random spawns stop here, so only the pickups placed below change the count.
		UnityEngine.Object.Destroy(manager.gameObject);
		Play.Lines("wait 0.04");
		Character goku = GameManager.players[0];
		Vector3 spot = GameObject.Find("Goku(Clone)").transform.position;
		int before = Pickups();
		goku.life = 95;
		goku.mana = 20;
		// Goku's life and mana after each pickup in PickupTags order, starting from 95 and 20.
		// LifePower heals to 100 and DeathPower takes 6. GreenMana and RedMana change nothing, and
		// YellowMana adds 13. The 0.5 allowed above each mana value covers regeneration.
		float[][] effects = { new float[] { 100, 20 }, new float[] { 94, 20 }, new float[] { 94, 20 }, new float[] { 94, 20 }, new float[] { 94, 33 } };
		for (int i = 0; i < 5; i++) {
			UnityEngine.Object.Instantiate(manager.bonuses[i], spot, Quaternion.identity);
			Play.Lines("wait 0.04");
			Assert.Equal(effects[i][0], goku.life);
			Assert.InRange(goku.mana, effects[i][1], effects[i][1] + 0.5f);
		}
		// Of the five pickups placed, two are still counted afterwards.
		Assert.Equal(before + 2, Pickups());
		// The chest placed on Goku adds its four pickups. The chest spawned earlier is still
		// there, so two chests are counted until about 2 s after the contact.
		UnityEngine.Object.Instantiate(manager.chestObj, spot, Quaternion.identity);
		Play.Lines("wait 0.04");
		Assert.Equal(before + 6, Pickups());
		Play.Lines("wait 1.9");
		Assert.Equal(2, Play.Count("Chest(Clone)"));
		Play.Lines("wait 0.1");
		Assert.Equal(1, Play.Count("Chest(Clone)"));
	}

	[Fact]
	public void AFighterAtLifeZeroGreysItsPanelAndLeavesATomb() {
		Play.Match();
		Animator tesla = KillTesla();
		Assert.Contains("death", tesla.triggers);
		Assert.Equal(new Color(1, 1, 1, 0.5f), Play.Text("Player2 Name").color);
		Assert.Equal(new Color(1, 1, 1, 0.5f), Play.Get<Image>("Player2 Picture").color);
		Assert.Equal(new Vector3(6, 3, 0), GameObject.Find("tumb(Clone)").transform.position);
		Assert.Null(GameObject.Find("Tesla(Clone)"));
		Assert.Equal(1, GameManager.activePlayers);
	}

	[Fact]
	public void TheLastFighterIsShownAsTheWinnerAndReturnStartsAFreshSelection() {
		Play.Match();
		KillTesla();
		Play.Lines("wait 1.8");
		// The winner appears between 1.8 and 2.1 s after the kill.
		Assert.False(Play.Text("Winner").enabled);
		Play.Lines("wait 0.3");
		Assert.Equal("Goku", Play.Text("Winner").text);
		Assert.True(Play.Text("Winner").enabled);
		Assert.Equal(GameManager.playerColors[0], Play.Text("Winner").color);
		Assert.Equal("Goku", Play.Get<Image>("Winner Picture").sprite.name);
		// Escape only sets Engine.quit; the Return frame still runs. It loads a Select Players
		// scene built anew, with GameManager cleared.
		Play.Lines("Escape");
		Assert.True(Engine.quit);
		Play.Lines("Return");
		Assert.Equal("Select Players", Play.Scene);
		Assert.Equal(0, GameManager.activePlayers);
		Assert.All(GameManager.players, Assert.Null);
		Assert.Equal("Press Q to join", Play.Text("Player 1 Text").text);
	}
}
