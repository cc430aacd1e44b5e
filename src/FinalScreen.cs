/*
 * Shows the end-of-match panel. Start hides the panel, its texts and the portrait. Once
 * GameManager.activePlayers reaches 1, Update picks the first slot whose character still has life.
 * After a 2 second wait it shows that character's name in its player color, along with its
 * portrait. From then on, Escape quits, and Return resets GameManager and loads the player
 * selection scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class FinalScreen : MonoBehaviour {

	public Text winner;
	public Text snippet;
	public Text back;
	public Text again;
	public Image image;
	public PlayerPanel pp;
	Classes.Character winnerCh;
	int index;
	private bool gameEnd = false;
	private bool winnerFound = false;


	// Use this for initialization
	void Start () {
		winner.enabled = false;
		snippet.enabled = false;
		back.enabled = false;
		again.enabled = false;
		image.enabled = false;
		GetComponent<Image>().enabled = false;
    }

	void Update () {
        // This condition stays true on every later frame, so a new delayed coroutine starts each
        // frame. The winnerFound flag in findWinner keeps the first winner fixed.
        if (GameManager.activePlayers == 1) {
			gameEnd = true;
			findWinner();
			StartCoroutine(GameOverScreenDelayed(2));
		}
		if (gameEnd) {
			if (Input.GetKeyDown(KeyCode.Escape)) 
				Application.Quit ();
			else if (Input.GetKeyDown(KeyCode.Return)) {
				GameManager.resetClass();
				SceneManager.LoadScene("Select Players");
			}
		}
	}
			

    IEnumerator GameOverScreenDelayed(float time)
    {
		yield return new WaitForSeconds(time);
		GetComponent<Image>().enabled = true;
		winner.text = winnerCh.name;
		winner.enabled = true;
		winner.color = GameManager.playerColors[index];
		snippet.enabled = true;
        back.enabled = true;
        again.enabled = true;
        image.sprite = pp.characterImages[winnerCh.imageReferenceInArray];
        image.enabled = true;
    }

    void findWinner()
    {
        if (!winnerFound)
        {
            // Slots are checked in order from 0 to 3. index also selects the winner's entry in
            // GameManager.playerColors.
            for (int i = 0; i < 4; ++i)
            {
                if (GameManager.players[i] != null && GameManager.players[i].life > 0)
                {
                    winnerCh = GameManager.players[i];
                    index = i;
                    winnerFound = true;
                    break;
                }
            }
        }
    }
}
