/*
 * Scatters decoration prefabs once at scene start. They go in a rectangular ring between the inner
 * and outer arena limits. Each prefab gets a random number of copies, and each copy lands on one
 * of the four side strips.
 */
using UnityEngine;

public class DecorationManager : MonoBehaviour {
	public GameObject[] decorations;
	public int[] maxNumberOfDecorations;
	public float arenaHorLimitOuter;
	public float arenaVerLimitOuter;
	public float arenaHorLimitInner;
	public float arenaVerLimitInner;
	// Use this for initialization
	void Start () {	
		for (var i = 0; i < decorations.Length; i++) {
			// Random.Range is drawn again on every loop test, so the loop stops at the first j
			// that reaches a fresh draw. The count is not one draw from 0 to
			// maxNumberOfDecorations[i].
			for (int j = 0; j < Random.Range(0, (maxNumberOfDecorations[i]+1)); j++) {
				Instantiate(decorations[i], randomInRing(), Quaternion.identity);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}

	Vector3 randomInRing () {

		float upperX = Random.Range(arenaHorLimitInner, arenaHorLimitOuter);
		float lowerX = Random.Range(-arenaHorLimitOuter, -arenaHorLimitInner);
		float upperY = Random.Range(arenaVerLimitInner, arenaVerLimitOuter);
		float lowerY = Random.Range(-arenaVerLimitOuter, -arenaVerLimitInner);
		Vector3 onSideStrip = new Vector3(Random.Range(0,2) != 0 ? lowerX : upperX, Random.Range(-arenaVerLimitOuter, arenaVerLimitOuter), 1);
		Vector3 onTopOrBottomStrip = new Vector3(Random.Range(-arenaHorLimitOuter, arenaHorLimitOuter), Random.Range(0,2)!=0 ? lowerY : upperY, 1);

		// Half the time the point is on the top or bottom strip, otherwise on the left or right
		// strip. Both kinds span the full outer extent, so corners can come from either.
		return Random.Range(0,2) != 0 ? onTopOrBottomStrip : onSideStrip;
	}
}
