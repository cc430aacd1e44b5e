using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Called from the UI to go to the player selection scene.
/// </summary>
public class ChangeScene : MonoBehaviour {
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void changeScene() {
		SceneManager.LoadScene("Select Players");
	}
}
