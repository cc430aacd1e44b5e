/*
 * Drives the title and player-selection scenes through Play input lines, checking joining,
 * leaving, cursor movement, fighter picks and the start of the arena scene named base. Each test
 * restarts a scene with Host.Start and reads slot colours, where alpha 0 marks a slot without a
 * cursor, and the GameManager counters.
 */
using UnityEngine;
using Xunit;

public class SelectionTests {
	[Fact]
	public void AnyKeyFadesIntoTheSelectionAndTheMusicPlaysUntilTheArena() {
		Host.Start("Title");
		Play.Lines("wait 1");
		Assert.Equal("Title", Play.Scene);
		// The first wait shows the title needs a key; after W the fade takes just over a second.
		Play.Lines("W", "wait 1.1");
		Assert.Equal("Select Players", Play.Scene);
		// The menu music carries over the scene change and stops once the arena loads.
		AudioSource music = GameObject.FindObjectOfType<MenuMusic>().GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Play.Lines("Q", "Q", "Space", "wait 0.1");
		Assert.Equal("base", Play.Scene);
		Assert.False(music.isPlaying);
	}

	[Theory]
	[InlineData(1, "Q", "E", "A")]
	[InlineData(2, "RightControl", "RightShift", "LeftArrow")]
	[InlineData(3, "Joystick1Button0", "Joystick1Button1", "Hor_P2=-1,Hor_P2=0")]
	[InlineData(4, "Joystick2Button0", "Joystick2Button1", "Hor_P3=-1,Hor_P3=0")]
	public void EachPlayerJoinsOnTheFirstFreeSlotAndLeaves(int player, string join, string leave, string moveToSlot5) {
		Host.Start("Select Players");
		string idle = Play.Text("Player " + player + " Text").text;
		// A different player joins first, so the tested player's first free slot is slot 1 and two
		// players are active.
		Play.Lines(player == 1 ? "RightControl" : "Q", join);
		Color colour = GameManager.playerColors[player - 1];
		Assert.Equal("Player " + player + "\njoins!\n\nPress \"A\" again\nto choose!", Play.Text("Player " + player + " Text").text);
		Assert.Equal(colour, Play.Text("Player " + player + " Text").color);
		Assert.Equal(colour, Play.Slot(1));
		Assert.Equal(2, GameManager.activePlayers);
		Play.Lines(leave);
		Assert.Equal(idle, Play.Text("Player " + player + " Text").text);
		Assert.Equal(0, Play.Slot(1).a);
		Assert.Equal(1, GameManager.activePlayers);
		Play.Lines(join, "wait 0.2");
		// One left step, given as a key or as an axis press and release, moves from slot 1 to slot
		// 5.
		Play.Lines(moveToSlot5.Split(','));
		Assert.Equal(colour, Play.Slot(5));
		// Leaving and joining again puts the cursor back on slot 1, not on slot 5.
		Play.Lines(leave, join);
		Assert.Equal(colour, Play.Slot(1));
	}

	[Fact]
	public void KeysMoveTheCursorOverTheSlotsAndSkipHeldOnes() {
		Host.Start("Select Players");
		Play.Lines("RightControl", "Q", "D", "W");
		Assert.Equal(GameManager.playerColors[0], Play.Slot(2));
		Assert.Equal(0, Play.Slot(1).a);
		Play.Lines("A");
		Assert.Equal(GameManager.playerColors[0], Play.Slot(4));
		Play.Lines("LeftArrow", "DownArrow");
		Assert.Equal(GameManager.playerColors[1], Play.Slot(3));
		Assert.Equal(0, Play.Slot(0).a + Play.Slot(1).a + Play.Slot(2).a + Play.Slot(5).a);
	}

	[Fact]
	public void HeldAxesMovePlayers3And4OneStepPerTenthOfASecond() {
		Host.Start("Select Players");
		Play.Lines("Joystick1Button0", "Joystick2Button0", "wait 0.2", "Hor_P2=1 Hor_P3=-1");
		Assert.Equal(GameManager.playerColors[2], Play.Slot(2));
		Assert.Equal(GameManager.playerColors[3], Play.Slot(5));
		// The axes give a step at once; 0.06 s later no further step has happened.
		Play.Lines("wait 0.06");
		Assert.Equal(GameManager.playerColors[2], Play.Slot(2));
		Play.Lines("wait 0.06", "Hor_P2=0 Hor_P3=0", "wait 0.2");
		Assert.Equal(GameManager.playerColors[2], Play.Slot(4));
		Assert.Equal(GameManager.playerColors[3], Play.Slot(3));
		// Alpha 0 on the other four slots shows no cursor was left behind.
		Assert.Equal(0, Play.Slot(0).a + Play.Slot(1).a + Play.Slot(2).a + Play.Slot(5).a);
	}

	[Fact]
	public void TheJoinKeyPicksTheSlotsFighterAndTheLeaveKeyCancels() {
		Host.Start("Select Players");
		Play.Lines("Q");
		// The moves add up, since each pick is cancelled with E and the next move starts from the
		// same slot.
		foreach (string[] step in new[] { new[] { "", "Goku" }, new[] { "S", "Tesla" }, new[] { "D", "Kelly" }, new[] { "W", "Mercalli" }, new[] { "D", "Deadmau5" } }) {
			Play.Lines(step[0], "Q");
			Assert.Equal(step[1], GameManager.players[0].name);
			Assert.Equal(1, GameManager.confirmedPlayers);
			Assert.Equal("Player 1\npicks:\n" + step[1] + "\n\n(\"B\" \nto cancel)", Play.Text("Player 1 Text").text);
			Play.Lines("E");
			Assert.Null(GameManager.players[0]);
			Assert.Equal(0, GameManager.confirmedPlayers);
		}
	}

	[Fact]
	public void SpaceStartsTheArenaOnlyOnceEveryJoinedPlayerHasPicked() {
		Host.Start("Select Players");
		// Space before anyone joins, and Space while player 2 has joined but not picked, both
		// leave the selection scene.
		Play.Lines("Space", "Q", "RightControl", "Q", "Space");
		Assert.Equal("Select Players", Play.Scene);
		Play.Lines("RightControl", "Space");
		Assert.Equal("base", Play.Scene);
	}

	[Fact]
	public void Slot5PicksNothingAndLeavesThePlayerFreeToPickAnother() {
		Host.Start("Select Players");
		// Confirming on slot 5 counts no pick, so Space does nothing.
		Play.Lines("Q", "S", "D", "D", "Q", "Space");
		Assert.Equal(0, GameManager.confirmedPlayers);
		Assert.Equal("Select Players", Play.Scene);
		Play.Lines("Q", "W", "Q");
		Assert.Equal("Deadmau5", GameManager.players[0].name);
		Assert.Equal(1, GameManager.confirmedPlayers);
		// The first E cancels the pick and the second leaves, clearing both counters.
		Play.Lines("E", "E");
		Assert.Equal(0, GameManager.activePlayers + GameManager.confirmedPlayers);
		Play.Lines("Q", "Q", "Space");
		Assert.Equal(1, GameManager.confirmedPlayers);
		Assert.Equal("base", Play.Scene);
	}
}
