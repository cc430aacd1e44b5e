/*
 * Drives one keyboard player's cursor on a six-slot character-select grid made of scene objects
 * named "0" to "5", where a SpriteRenderer alpha of zero marks a slot as vacant. Update waits for
 * the join key, scans for the first vacant slot and paints it in this player's color. From then on
 * it hands each frame to selectionUpdate, which runs one of leave, un-pick, pick or move. The slot
 * colors are the only state shared with the other player scripts, so a cursor passes over any slot
 * another player has painted with a non-transparent color. GameManager holds the shared player
 * count and the character picked for each number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Classes;

public class Player1SelectionSquareUpdate : MonoBehaviour {

    /// <summary>
    /// Slot index under the cursor, 0 to 5; its string form is also the name used to look the slot
    /// up.
    /// </summary>
    private int selection = 0;
    /// <summary>
    /// This player's zero-based index into GameManager.playerColors and its character storage; 0
    /// here.
    /// </summary>
    private int number = 0;
    /// <summary>
    /// True from a join until deactivate runs; while false, Update only listens for the join key.
    /// </summary>
    private bool isActivated = false;
    private GameObject selectorFrame;
    private GameObject clone;
    public Text feedbackText;
    private Color originalJoinColor;
    private string originalJoinText;
    /// <summary>
    /// Mirrors whether GameManager holds a character for this number; while true, the cursor is
    /// frozen and only E (un-pick) is handled.
    /// </summary>
    private bool hasSelected = false;

    private AudioSource _sounds;
    public AudioClip selectSound;
    public AudioClip confirmSound;
    public AudioClip backSound;

    void Start() {
        // Added at runtime so the clips play from this object without a scene-placed source.
        _sounds = gameObject.AddComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Checked before the join state, so Space asks GameManager to start on any frame, whether
        // or not this player has joined.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            GameManager.askGameStart();
        }

        if (!isActivated) //if the player didn't already joined the game.
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                isActivated = true;
                // Within this script only deactivate decrements the count, so each join is paired
                // with one leave.
                GameManager.activePlayers++;
                selection = 0; // each join scans from the first slot
                Color c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                // Stops at the first transparent slot; with 0 and 1 painted by other players,
                // selection ends at 2.
                while (c.a != 0) //ignore all the positions that are not empty for this instance.
                {
                    selection++;
                    c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                }

                joinFeedback();
            }
        }
        else
        {
            selectionUpdate();
        }

    }


    /// <summary>
    /// Runs only after joining; the else-if chain runs at most one action per frame, and movement
    /// is reached only when neither E nor Q was pressed.
    /// </summary>
    void selectionUpdate()
    { 
        //This if is here to exit the selection and re-join the game (Option 1 from the selection screen)
        if (Input.GetKeyDown(KeyCode.E) && isActivated == true && hasSelected == false)
        {
            // Reachable only before a pick, so a player holding a character needs two E presses to
            // leave: one to un-pick, one to exit.
            deactivate();
        }
       
        //The else-if is to deselect the character (option 2 of the selection screen)
        else if (Input.GetKeyDown(KeyCode.E) && isActivated == true && hasSelected == true)
        {
            deselectCharacter();
        }
        else if (Input.GetKeyDown(KeyCode.Q) && isActivated == true && hasSelected == false)
        {
            selectCharacter();
            // Set after selectCharacter so the same Q press can't also move the cursor this frame.
            // Slot 5 holds no fighter, so the player stays unpicked there.
            hasSelected = GameManager.getPlayer(number) != null;
        }
        else if (isActivated == true && hasSelected == false)
        {
            int vertical = 0;
            int horizontal = 0;


            if (Input.GetKeyDown(KeyCode.A))
            {
                horizontal = -1;
            }

            // D is read after A and overwrites it, so pressing both in one frame moves right; S
            // likewise wins over W.
            if (Input.GetKeyDown(KeyCode.D))
            {
                horizontal = 1;
            }

            if (Input.GetKeyDown(KeyCode.W))
            {
                vertical = 1;
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                vertical = -1;
            }


            // Vertical is handled before horizontal, so a vertical and a horizontal key pressed
            // together move the cursor twice in one frame.
            if(vertical != 0)
            {
                // Clearing the old slot first makes it vacant, so the search can land back on it:
                // from 2 with 3 taken, nextV gives 3 (taken) and then 2 (now empty), and the
                // cursor stays put.
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Color c;
                do {
                    selection = nextV(selection, vertical);

                    
                    c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                }
                while (c.a != 0); //check for vacancy
                _sounds.PlayOneShot(selectSound);
                // Repainting the new slot is what the other cursors' alpha checks see, and it also
                // shows where this player stands.
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];
                
            }

            if(horizontal != 0)
            {
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Color c;
                do
                {
                    // From 0 moving right with 2 and 4 taken, the steps are 2, 4, then 0 again,
                    // which was just cleared, so the cursor returns to its start.
                    selection = nextH(selection, horizontal);
                    c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                }
                while (c.a != 0);
                _sounds.PlayOneShot(selectSound);
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];
            }
        }
    }

    void selectCharacter()
    {
        
        Character ch = null;
        Debug.Log(selection); //debug log
        // Each pick builds a new Character instance, with slots 0 to 4 each mapped to one fighter
        // class.
        switch (selection) //set all the current player vars for this instance
        {
            case 0:
                ch = new Goku();
                break;
            case 1:
                ch = new Tesla();
                break;
            case 2:
                ch = new Mercalli();
                break;
            case 3:
                ch = new Kelly();
                break;
            case 4:
                ch = new Deadmau5();
                break;
            case 5:
                ch = null;
                break;
            default:
                break;
        }
      

        // A null ch means nothing is stored, so the caller's getPlayer check leaves hasSelected
        // false.
        if (ch == null)
            return;
        // Stored before the feedback and sound, so the caller's getPlayer check right after this
        // call already sees the pick.
        GameManager.addCharacter(number, ch);
        selectedFeedback(ch);
        _sounds.PlayOneShot(confirmSound);

    }


    void deselectCharacter()
    {
        // The cursor stays painted on the same slot, so movement resumes from there; the text
        // color keeps the player color set at join.
        GameManager.removePlayer(number);
        hasSelected = false;
        _sounds.PlayOneShot(backSound);
        feedbackText.text = "Player 1\njoins!" + "\n\nPress \"A\" again\nto choose!";


    }
    void joinFeedback() //shows that the player joined the game.
    {
     
        // Saved on every join; since deactivate restores these values, each save captures the look
        // from before the join.
        originalJoinColor = feedbackText.color;
        originalJoinText = feedbackText.text;
        feedbackText.color = GameManager.playerColors[number];
        feedbackText.text = "Player 1\njoins!" +"\n\nPress \"A\" again\nto choose!";
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];
        _sounds.PlayOneShot(confirmSound);

    }
    void selectedFeedback(Character ch) //shows the character that the player has selected in the selection screen
    {
        feedbackText.text = "Player 1\npicks:\n" + ch.name + "\n\n(\"B\" \nto cancel)";
        // The slot is already painted by the cursor, so this keeps it highlighted after the pick.
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];

    }
    //methods to calculate next character position on the grid
    int nextV(int current, int sense)
    {
        // Slots pair up as 0-1, 2-3 and 4-5, and the result depends only on parity, so either
        // vertical direction toggles within the pair: 4 gives 5 and 5 gives 4.
        if(current % 2 == 0)
        {

            return current + 1;
           
        }
        return current -1;
    }

    int nextH(int current, int sense)
    {
        // Positive sense adds 2 and negative subtracts 2, wrapping modulo 6, so the grid reads as
        // three columns of two: right from 4 gives 0, left from 1 gives 5; values outside 0 to 5
        // give 0.
        if (sense > 0) //going up
        {
            switch (current)
            {
                case 0:
                    return 2;
                case 1:
                    return 3;
                case 2:
                    return 4;
                case 3:
                    return 5;
                case 4:
                    return 0;
                case 5:
                    return 1;
                default:
                    return 0;
            }
        }
        switch (current)
        {
            case 0:
                return 4;
            case 1:
                return 5;
            case 2:
                return 0;
            case 3:
                return 1;
            case 4:
                return 2;
            case 5:
                return 3;
            default:
                break;
        }
        return 0;
       

    }
    void deactivate() //exits the selection and cancels the joining. does the opposite of joinFeedback()
    {
        // Restores the text and color saved by joinFeedback, then clears the slot so other cursors
        // can move onto it.
        feedbackText.color = originalJoinColor;
        feedbackText.text = originalJoinText;
        isActivated = false;
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameManager.activePlayers--;
        _sounds.PlayOneShot(backSound);


    }

    void startGame()
    {
        // Loads by scene name, so a scene called "base" must be in the build's scene list.
        SceneManager.LoadScene("base");
    }
}
