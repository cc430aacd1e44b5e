using UnityEngine;

public class MenuMusic : MonoBehaviour {
	private AudioSource _menuMusic;
	// Use this for initialization
	void Start () {
		_menuMusic = GetComponent<AudioSource> ();
		// Keeps the music playing across scene loads until StopMusic is called.
		DontDestroyOnLoad (this);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void StopMusic() {
		_menuMusic.Stop ();
	}
}
