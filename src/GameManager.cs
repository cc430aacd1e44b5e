/*
 * Match state shared across scenes through static fields: four player slots, counts of active and
 * confirmed players, and lookup tables for wave types and player colors. Selection fills slots
 * with addCharacter. askGameStart loads the arena scene only when activePlayers equals
 * confirmedPlayers and is at least 1. resetClass restores the empty state before a new selection.
 */
using System.Collections.Generic;
using Classes;    
using UnityEngine.SceneManagement;
using UnityEngine;
       
public static class GameManager
{
	public static Character[] players = new Character[4];
	public static int activePlayers = 0;
	public static int confirmedPlayers = 0;
	public static GameObject[] SpawnPoints = new GameObject[4];
	/// <summary>
	/// Maps each wave type to its index in waveTypesNames and waveTypesColors.
	/// </summary>
	public static Dictionary<WaveType, int> waveTypesIndexes = new Dictionary<WaveType, int>
	{
		{ WaveType.ENERGY, 0 }, { WaveType.PHYSICAL, 1 }, { WaveType.MUSIC, 2 }
	};
	public static string[] waveTypesNames = { "Energy waves", "Physical waves", "Musical waves" };
	public static Color[] waveTypesColors = {
				new Color(0.976f, 1.0f, 0.435f),
				new Color(0.537f, 0.964f, 0.662f),
				new Color(1.0f, 0.49f, 0.49f)
	};
	/// <summary>
	/// Indexed by player slot 0 to 3. FinalScreen colors the winner's name with it.
	/// </summary>
	public static Color[] playerColors = { 
				new Color(1.0f, 0.478f, 0.478f, 1.0f), 
				new Color(0.815f, 0.941f, 0.372f, 1.0f),
                new Color(0.384f, 0.705f, 0.898f ,1.0f),
                new Color(0.755f, 0.545f, 0.874f, 1.0f)
	};

	public static Character getPlayer(int index) {
		return players[index];
	}

	public static void addCharacter(int index, Character who) {
		players[index] = who;
		// confirmedPlayers counts calls, so adding to the same index twice counts twice.
		confirmedPlayers++;
	}

	public static void removePlayer(int index) {
		players[index] = null;
		confirmedPlayers--;
	}

	public static void askGameStart() {
		if (activePlayers == confirmedPlayers && activePlayers >= 1) {
			SceneManager.LoadScene ("base");
		}
	}

	public static void resetClass() {
		players = new Character[4];
		activePlayers = 0;
		confirmedPlayers = 0;
		SpawnPoints = new GameObject[4];
	}
}
