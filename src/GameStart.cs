using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Any key starts the fade animation.
/// </summary>
public class GameStart : MonoBehaviour {
	public Animator fadeAnimator;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.anyKeyDown) {
			fadeAnimator.SetTrigger ("fade");
		}
	}
}
