using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Collects the four HUD panels by their scene object names "Player1" to "Player4".
/// </summary>
public class PlayersInfos : MonoBehaviour {

    public PlayerPanel[] playersPanels = new PlayerPanel[4];
    public Image TeslaPic;
   
	// Use this for initialization
	void Start () {
        //Grab all of the panels in scene and set them appropriately.
        playersPanels[0] = GameObject.Find("Player1").GetComponent<PlayerPanel>();
        playersPanels[1] = GameObject.Find("Player2").GetComponent<PlayerPanel>();
        playersPanels[2] = GameObject.Find("Player3").GetComponent<PlayerPanel>();
        playersPanels[3] = GameObject.Find("Player4").GetComponent<PlayerPanel>();
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void updatePanel(int which)
    {

    }
}
