/*
 * Runs the character-select cursor for player number 3, using gamepad two's buttons 0 and 1 and
 * the "Hor_P3" and "Ver_P3" axes. Six scene objects named "0" to "5" form the grid; a slot whose
 * SpriteRenderer alpha is zero is vacant, and this cursor claims one by painting it in the
 * player's color. Update waits for button 0 to join and start on the first vacant slot, after
 * which selectionUpdate runs at most one of leave, un-pick, pick or move each frame. A single
 * timestamp limits stick moves in every direction, and GameManager holds the player count and this
 * number's picked character.
 */
using UnityEngine;
using UnityEngine.UI;
using Classes;

public class Player4SelectionSquareUpdate : MonoBehaviour
{

    /// <summary>
    /// Slot index under the cursor, 0 to 5; its string form is the slot's GameObject name.
    /// </summary>
    private int selection = 0;
    /// <summary>
    /// Zero-based player index used for GameManager.playerColors and the character store; 3 here.
    /// </summary>
    private int number = 3;
    /// <summary>
    /// Set by a join and cleared by deactivate; while false, Update reads only the join button.
    /// </summary>
    private bool isActivated = false;
    private GameObject selectorFrame;
    private GameObject clone;
    public Text feedbackText;
    private Color originalJoinColor;
    private string originalJoinText;
    /// <summary>
    /// True while GameManager holds a character for this number; it blocks stick moves and turns
    /// button 1 into un-pick.
    /// </summary>
    private bool hasSelected = false;
    /// <summary>
    /// Time of the last accepted stick move, shared by all four directions.
    /// </summary>
    private float lastTimeInputCheck;
    /// <summary>
    /// Minimum gap in seconds between stick moves; the strict greater-than test needs more than 0.1
    /// s.
    /// </summary>
    private float inputDelay = 0.1f;

    private AudioSource _sounds;
    public AudioClip selectSound;
    public AudioClip confirmSound;
    public AudioClip backSound;

    void Start()
    {
        _sounds = gameObject.AddComponent<AudioSource>();
        // Starting from the current time blocks stick moves for the scene's first 0.1 s.
        lastTimeInputCheck = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActivated) //if the player didn't already joined the game.
        {
            // Joining and picking share button 0; isActivated decides which one a press means.
            if (Input.GetKeyDown(KeyCode.Joystick2Button0))
            {
                isActivated = true;
                // Within this script only deactivate reverses this increment.
                GameManager.activePlayers++;
                selection = 0; // each join scans from the first slot
                Color c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                // Walks up from slot 0 to the first transparent slot; with 0 taken and 1 free, the
                // cursor starts at 1.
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
    /// The else-if chain makes a frame do at most one action, and stick input is read only when
    /// neither button was pressed.
    /// </summary>
    void selectionUpdate()
    {
        //This if is here to exit the selection and re-join the game (Option 1 from the selection screen)
        if (Input.GetKeyDown(KeyCode.Joystick2Button1) && isActivated == true && hasSelected == false)
        {
            // Reachable only before a pick, so leaving with a character held takes an un-pick
            // first.
            deactivate();
        }

        //The else-if is to deselect the character (option 2 of the selection screen)
        else if (Input.GetKeyDown(KeyCode.Joystick2Button1) && isActivated == true && hasSelected == true)
        {
            deselectCharacter();
        }
        else if (Input.GetKeyDown(KeyCode.Joystick2Button0) && isActivated == true && hasSelected == false)
        {
            selectCharacter();
            // Set after the pick so this frame can't also move the cursor.
            // Slot 5 holds no fighter, so the player stays unpicked there.
            hasSelected = GameManager.getPlayer(number) != null;
        }
        else if (isActivated == true && hasSelected == false)
        {
            int vertical = 0;
            int horizontal = 0;


            // Only exact -1 or 1 readings count. Each accepted direction restamps the time, so the
            // rest of this frame's checks see zero elapsed time and fail, allowing at most one
            // step per frame.
            if (Input.GetAxisRaw("Hor_P3") == -1 && Time.time - lastTimeInputCheck > inputDelay)
            {
                horizontal = -1;
                lastTimeInputCheck = Time.time;
            }

            if (Input.GetAxisRaw("Hor_P3") == 1 && Time.time - lastTimeInputCheck > inputDelay)
            {
                horizontal = 1;
                lastTimeInputCheck = Time.time;
            }

            // While the stick is held, steps repeat on the first frame more than 0.1 s after the
            // previous one.
            if (Input.GetAxisRaw("Ver_P3") == 1 && Time.time - lastTimeInputCheck > inputDelay)
            {
                vertical = 1;
                lastTimeInputCheck = Time.time;
            }

            if (Input.GetAxisRaw("Ver_P3") == -1 && Time.time - lastTimeInputCheck > inputDelay)
            {
                vertical = -1;
                lastTimeInputCheck = Time.time;
            }


            if (vertical != 0)
            {
                // Clearing the old slot first lets the search come back to it: from 0 with 1
                // taken, nextV gives 1 (taken) and then 0 (now empty).
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Color c;
                do
                {
                    selection = nextV(selection, vertical);


                    c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                }
                while (c.a != 0); //check for vacancy
                _sounds.PlayOneShot(selectSound);
                // The painted color is what the other cursors' vacancy checks detect.
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];

            }

            if (horizontal != 0)
            {
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Color c;
                do
                {
                    // Moves two slots per step and wraps; from 3 moving right with 5 and 1 taken,
                    // it visits 5, 1, then 3 again.
                    selection = nextH(selection, horizontal);
                    c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                }
                while (c.a != 0);
                _sounds.PlayOneShot(selectSound);
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];
            }
        }
    }

    /// <summary>
    /// Builds a new Character for slots 0 to 4 and stores it under this player's number.
    /// </summary>
    void selectCharacter()
    {

        Character ch = null;
        // Slot 5 or an unknown index gives a null ch, which picks nothing.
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


        if (ch == null)
            return;
        // Stored before returning, so the caller's getPlayer check sees it and sets hasSelected.
        GameManager.addCharacter(number, ch);
        selectedFeedback(ch);
        _sounds.PlayOneShot(confirmSound);

    }


    void deselectCharacter()
    {
        // Removes the stored character; the slot stays painted and the cursor resumes from it.
        GameManager.removePlayer(number);
        hasSelected = false;
        _sounds.PlayOneShot(backSound);
        feedbackText.text = "Player 4\njoins!" + "\n\nPress \"A\" again\nto choose!";


    }

    void joinFeedback() //shows that the player joined the game.
    {

        // Captures the pre-join text and color for deactivate to restore.
        originalJoinColor = feedbackText.color;
        originalJoinText = feedbackText.text;
        feedbackText.color = GameManager.playerColors[number];
        feedbackText.text = "Player 4\njoins!" + "\n\nPress \"A\" again\nto choose!";
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];
        _sounds.PlayOneShot(confirmSound);

    }
    void selectedFeedback(Character ch) //shows the character that the player has selected in the selection screen
    {
        // Keeps the picked slot in the player's color while the cursor is frozen.
        feedbackText.text = "Player 4\npicks:\n" + ch.name + "\n\n(\"B\" \nto cancel)";
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];

    }
    //methods to calculate next character position on the grid
    int nextV(int current, int sense)
    {
        // Pairs are 0-1, 2-3 and 4-5, and the result depends only on parity, so either vertical
        // direction swaps within a pair: 0 gives 1, 1 gives 0.
        if (current % 2 == 0)
        {

            return current + 1;

        }
        return current - 1;
    }

    int nextH(int current, int sense)
    {
        // Positive sense adds 2 and negative subtracts 2, wrapping modulo 6: right from 5 gives 1,
        // left from 2 gives 0; out-of-range input gives 0.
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
        feedbackText.color = originalJoinColor;
        feedbackText.text = originalJoinText;
        isActivated = false;
        // The transparent slot becomes available to the other cursors and join scans.
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // Balances the increment made when this player joined.
        GameManager.activePlayers--;
        _sounds.PlayOneShot(backSound);

    }

}
