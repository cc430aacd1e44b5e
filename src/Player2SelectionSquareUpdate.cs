using UnityEngine;
using UnityEngine.UI;
using Classes;

/// <summary>
/// Same cursor logic as player 1, on Right Ctrl, Right Shift and the arrow keys, with player index
/// 1.
/// </summary>
public class Player2SelectionSquareUpdate : MonoBehaviour
{

    private int selection = 0;
    private int number = 1;
    private bool isActivated = false;
    private GameObject selectorFrame;
    private GameObject clone;
    public Text feedbackText;
    private Color originalJoinColor;
    private string originalJoinText;
    private bool hasSelected = false;

    private AudioSource _sounds;
    public AudioClip selectSound;
    public AudioClip confirmSound;
    public AudioClip backSound;

    void Start()
    {
        _sounds = gameObject.AddComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActivated) //if the player didn't already joined the game.
        {
            // Right Ctrl both joins and, once joined, picks the fighter.
            if (Input.GetKeyDown(KeyCode.RightControl))
            {
                isActivated = true;
                GameManager.activePlayers++;
                selection = 0; // each join scans from the first slot
                Color c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                // Scans for the first free slot; with no free slot it runs past 5 and Find gets a
                // missing name.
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


    void selectionUpdate()
    {
        //This if is here to exit the selection and re-join the game (Option 1 from the selection screen)
        if (Input.GetKeyDown(KeyCode.RightShift) && isActivated == true && hasSelected == false)
        {
            deactivate();
        }

        //The else-if is to deselect the character (option 2 of the selection screen)
        else if (Input.GetKeyDown(KeyCode.RightShift) && isActivated == true && hasSelected == true)
        {
            deselectCharacter();
        }
        else if (Input.GetKeyDown(KeyCode.RightControl) && isActivated == true && hasSelected == false)
        {
            selectCharacter();
            // Set after the pick so this press does not also move the cursor.
            // Slot 5 holds no fighter, so the player stays unpicked there.
            hasSelected = GameManager.getPlayer(number) != null;
        }
        else if (isActivated == true && hasSelected == false)
        {
            int vertical = 0;
            int horizontal = 0;


            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                horizontal = -1;
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                horizontal = 1;
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                vertical = 1;
            }

            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                vertical = -1;
            }


            if (vertical != 0)
            {
                // Clear the current slot first so the vacancy search doesn't count it as taken.
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Color c;
                // Loops until a slot with alpha 0 turns up; with none free it never stops.
                do
                {
                    selection = nextV(selection, vertical);


                    c = GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color;
                }
                while (c.a != 0); //check for vacancy
                _sounds.PlayOneShot(selectSound);
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];

            }

            if (horizontal != 0)
            {
                GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Color c;
                do
                {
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
        // Slot 5 and unknown indexes give a null fighter, which picks nothing.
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
        GameManager.addCharacter(number, ch);
        selectedFeedback(ch);
        _sounds.PlayOneShot(confirmSound);

    }


    void deselectCharacter()
    {
        // Removes the pick only; the player stays joined and activePlayers is unchanged.
        GameManager.removePlayer(number);
        hasSelected = false;
        _sounds.PlayOneShot(backSound);
        feedbackText.text = "Player 2\njoins!" + "\n\nPress \"A\" again\nto choose!";

    }

    void joinFeedback() //shows that the player joined the game.
    {

        // Stored so deactivate can restore the idle look.
        originalJoinColor = feedbackText.color;
        originalJoinText = feedbackText.text;
        feedbackText.color = GameManager.playerColors[number];
        feedbackText.text = "Player 2\njoins!" + "\n\nPress \"A\" again\nto choose!";
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];
        _sounds.PlayOneShot(confirmSound);

    }
    void selectedFeedback(Character ch) //shows the character that the player has selected in the selection screen
    {
        feedbackText.text = "Player 2\npicks:\n" + ch.name + "\n\n(\"B\" \nto cancel)";
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = GameManager.playerColors[number];

    }
    //methods to calculate next character position on the grid
    int nextV(int current, int sense)
    {
        // Toggles within pairs 0/1, 2/3 and 4/5; sense is ignored.
        if (current % 2 == 0)
        {

            return current + 1;

        }
        return current - 1;
    }

    /// <summary>
    /// Moves two slots at a time with wrap-around, for example 4 goes up to 0 and 0 goes down to 4.
    /// </summary>
    int nextH(int current, int sense)
    {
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
        GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // Pairs with the increment on join.
        GameManager.activePlayers--;
        _sounds.PlayOneShot(backSound);

    }

    void startGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("base");
    }
}
