/*
 * Spawns pickups and chests at random points in the arena. Update measures time since Start. After
 * 4 seconds it starts an endless coroutine that drops a random bonus prefab and then waits a
 * random interval. After 20 seconds a second coroutine drops chests at the fixed
 * chestSpawnInterval. The started flags make each coroutine start only once.
 */
using UnityEngine;
using System.Collections;
public class BonusManager : MonoBehaviour {
	public float bonusSpawnFrequency;
	public GameObject[] bonuses;
	public GameObject chestObj;
	public float arenaHorLimit;
	public float arenaVerLimit;
	public float arenaHorLimitChest;
	public float arenaVerLimitChest;
	public float minSpawnInterval;
	public float maxSpawnInterval;
	public float chestSpawnInterval;
	private const int INITIAL_BONUS_DELAY = 4;
	private const int INITIAL_CHEST_DELAY = 20;
	private bool bonusSpawnStarted;
	private bool chestSpawnStarted;
	private float initTime;

	// Use this for initialization
	void Start () {
		initTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - initTime >= INITIAL_BONUS_DELAY && !bonusSpawnStarted) {
			bonusSpawnStarted = true;
			StartCoroutine (bonus());
		}

		if (Time.time - initTime >= INITIAL_CHEST_DELAY && !chestSpawnStarted) {
			chestSpawnStarted = true;
			StartCoroutine (chest());
		}
	}

	IEnumerator bonus() {
		while (true) {
			spawnBonus();
			// The float overload of Random.Range includes both ends, so each wait lies from
			// minSpawnInterval to maxSpawnInterval inclusive.
			yield return new WaitForSeconds(Random.Range(minSpawnInterval, maxSpawnInterval));
		}
	}

	void spawnBonus () {
		// The integer overload excludes its upper bound, so the index runs from 0 to
		// bonuses.Length - 1. The point lies within ±arenaHorLimit and ±arenaVerLimit at z = 1.
		Instantiate(bonuses[Random.Range(0, bonuses.Length)], new Vector3(Random.Range(-arenaHorLimit, arenaHorLimit), Random.Range(-arenaVerLimit, arenaVerLimit), 1), Quaternion.identity);
	}

	
	IEnumerator chest() {
		while (true) {
			spawnChest();
			yield return new WaitForSeconds(chestSpawnInterval);
		}
	}

	void spawnChest () {
		Instantiate(chestObj, new Vector3(Random.Range(-arenaHorLimitChest, arenaHorLimitChest), Random.Range(-arenaVerLimitChest, arenaVerLimitChest), 1), Quaternion.identity);
	}
}
