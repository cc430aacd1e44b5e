/*
 * Shows one player's status panel during play: at start it fetches the Character stored for this
 * panel's number and fills in name, type label, life and mana sliders and portrait, or greys the
 * panel out when there is none. It then hands itself to the character, copies life and mana into
 * the sliders after every frame's updates, and fades the panel when death is called.
 */
using UnityEngine;
using UnityEngine.UI;
using Classes;

public class PlayerPanel : MonoBehaviour {
    
    
    public Text name;
    public Slider life;
    public Slider mana;
    public Image pic;
    public int number;
    public Text type;
    private Character reference;
    public Sprite[] characterImages;

    public Shader bn;

    public AttackAlt _attack;
    public Movement _movement;

    private void Start()
    {
        reference = GameManager.getPlayer(number); //try to get the player of the panel
        if (reference != null)
        {
            name.text = reference.name;
            int index;
            // If the type has no entry, TryGetValue leaves index at 0, so the first type name is
            // shown.
            GameManager.waveTypesIndexes.TryGetValue(reference.type, out index);
            type.text = GameManager.waveTypesNames[index];
            type.color = GameManager.waveTypesColors[(int)reference.type];
            life.minValue = 0;
            life.maxValue = 100;
            life.value = reference.life;
            mana.maxValue = 100;
            mana.minValue = 0;
            mana.value = reference.mana;
            pic.sprite = characterImages[reference.imageReferenceInArray];


            // Gives the character a way back to this panel, which is how death can be reached from
            // the character's side.
            reference.panel = this; //set the reference's panel reference to this panel

        }
        else
        {
            name.text = "No player";
            pic.color = new Color(0.3f, 0.3f, 0.3f, 0.5f); //if player is null, color it deep grey
           
        }

    }

    /// <summary>
    /// LateUpdate runs after every Update, so the sliders reflect changes made earlier in the same
    /// frame.
    /// </summary>
    private void LateUpdate()
    {
        if(reference != null)
        {
            life.value = reference.life; //update the panel
            mana.value = reference.mana;
        }
       
    }

   

    public void death() {

        // Looks up the spawned object by the character's name plus "(Clone)", the suffix Unity
        // adds to instantiated copies; it needs a character, so a "No player" panel can't run
        // this.
        _attack = GameObject.Find(reference.name +"(Clone)").GetComponent<AttackAlt>();
        _movement = GameObject.Find(reference.name + "(Clone)").GetComponent<Movement>();
        pic.color = new Color(1, 1, 1, 0.5f);
        name.color = new Color(1, 1, 1, 0.5f);
        type.color = new Color(1, 1, 1, 0.5f);
        _movement.death();
    
       


    }
}
