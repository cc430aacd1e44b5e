/*
 * Stops any menu music that is playing. It then spawns a prefab for each filled player slot at the
 * matching spawn point and tells its components which slot they belong to.
 */
using UnityEngine;

public class SpawnPointsManager : MonoBehaviour {

	public GameObject[] spawnPoints = new GameObject[4];
	// Use this for initialization
	void Start () {
		MenuMusic music = GameObject.FindObjectOfType<MenuMusic>();
		if( music != null )
			music.StopMusic();
		// Four slots pair with four spawn points; an empty slot spawns nothing.
		for( int i = 0; i < 4; i++ )
		{
			Classes.Character character = GameManager.players[i];
			if( character != null  )
			{
				// Resources.Load uses the character's name, so the prefab must have that name
				// under a Resources folder.
				GameObject player = (GameObject)Instantiate( Resources.Load( character.name ), spawnPoints[i].transform.position, Quaternion.identity);
				player.GetComponent<AttackAlt>().indexOfMe = i;
				player.GetComponent<Movement>().indexOfMe = i;
				// The index is set on each component before updateMeData runs.
				player.GetComponent<AttackAlt>().updateMeData();
				player.GetComponent<Movement>().updateMeData();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
