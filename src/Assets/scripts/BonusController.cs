/*
 * Decides, by level number, which of five bonus button slots are shown and which bonus each
 * carries, and applies a bonus when it is spent. check4Bonus hides every button, then calls
 * AllocateBonusButton for the current level's slots, which shows the button, gives it the bonus
 * sprite and stores the bonus in the static bonus4ButtonBonus array. ButtonBonus reads that array
 * by its own index and passes the entry to EnjoyBonus, which raises a static flag on Piece.
 * desallocateBonusButtons destroys the buttons and empties the array.
 */
using UnityEngine;


/// <summary>
/// Serializable so bonus entries can be edited in the inspector inside bonusList. EnjoyBonus reads
/// bonusType and AllocateBonusButton reads sprite.
/// </summary>
[System.Serializable]
public class Bonus {

    /// <summary>
    /// ExtraTime and ExtraMusic reach EnjoyBonus without raising any flag; for them only the sound
    /// plays.
    /// </summary>
    public enum BonusType 
    {
      ExtraTime, ExtraMusic, UnlockPiece, DestroyPiece
    }

    public BonusType bonusType;
    public float         extraTime;
    public Sprite      sprite;

}

public class BonusController : MonoBehaviour 
{
    /// <summary>
    /// Found by name in Awake, so the scene needs an object named GameController carrying a
    /// GameController component, or Awake throws.
    /// </summary>
    public static GameController gameController;

    /// <summary>
    /// check4Bonus reads only entries 0 and 1, so the list needs at least two.
    /// </summary>
    public Bonus[] bonusList;
    /// <summary>
    /// check4Bonus indexes slots 0 to 4, so at least five buttons are needed. A ButtonBonus with
    /// bonusIndex k spends whatever bonus was last stored for slot k.
    /// </summary>
    public GameObject[] bonusButton;

    public static Vector3[] ButtonBonusPosition = {new Vector3(4.8f, 8.1f, -2), new Vector3(6.4f, 8.1f, -2)};
    /// <summary>
    /// Static, so it is shared by every BonusController and keeps its entries across scene loads
    /// until desallocateBonusButtons clears them; one entry per slot.
    /// </summary>
    public static Bonus[] bonus4ButtonBonus = new Bonus[5];

    void Awake()
    {
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
    }

    /// <summary>
    /// Buttons start hidden until check4Bonus allocates slots for a level.
    /// </summary>
    void Start()
    {
        // Desabilitar todos os botoes de bonus.
        foreach (GameObject button in bonusButton)
        {
            button.SetActive(false);
        }   
    }

    /// <summary>
    /// Hiding every button first means a slot used by the previous level disappears unless this
    /// level allocates it again. bonus4ButtonBonus entries of slots left unallocated are not
    /// cleared and keep their earlier Bonus.
    /// </summary>
    public void check4Bonus()
    {
        // Desabilitar todos os botoes de bonus.
        foreach (GameObject button in bonusButton)
        {
            button.SetActive(false);
        }

        // Each level is tested in turn, and since the numbers differ at most one block runs.
        // Example: at level 62 slots 1 and 3 are shown, both with bonusList[0]'s sprite, and
        // spending either applies bonusList[0]. Levels without a block, below 60, 80 to 89, 122 to
        // 125 and above 126, leave every button hidden.
        if(Level.CurrentIndexLevel == 60)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 61)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 62)
        {
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 63)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 64)
        {
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(3, bonusList[0]);
        }
        // Levels 65 to 69 repeat the single and mirrored slot layouts with bonusList[1] in place
        // of bonusList[0].
        if(Level.CurrentIndexLevel == 65)
        {
            AllocateBonusButton(2, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 66)
        {
            AllocateBonusButton(2, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 67)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 68)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 69)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
        }
        // From level 70 the two bonus entries are mixed within one level; level 70 gives slot 1
        // bonusList[1] and slot 3 bonusList[0].
        if(Level.CurrentIndexLevel == 70)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 71)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 72)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 73)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 74)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 75)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 76)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 77)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 78)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 79)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[1]);
        }
        // Levels 80 to 89 match no test above or below, so they show no bonus button.
        if (Level.CurrentIndexLevel == 90)
        {
            AllocateBonusButton(2, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 91)
        {
            AllocateBonusButton(2, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 92)
        {
            AllocateBonusButton(2, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 93)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 94)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 95)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 96)
        {
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 97)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 98)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 99)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 100)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 101)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 102)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 103)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 104)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 105)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 106)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 107)
        {
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 108)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 109)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if (Level.CurrentIndexLevel == 110)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[1]);
        }

        // Level 111 has exactly the same slots and bonuses as level 105.
        if (Level.CurrentIndexLevel == 111)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[0]);
        }
        // Level 112 likewise matches level 104.
        if (Level.CurrentIndexLevel == 112)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 113)
        {
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[0]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if (Level.CurrentIndexLevel == 114)
        {
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 115)
        {
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(3, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 116)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 117)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[0]);
            AllocateBonusButton(2, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 118)
        {
            AllocateBonusButton(0, bonusList[1]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[0]);
            AllocateBonusButton(4, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 119)
        {
            AllocateBonusButton(2, bonusList[1]);
        }
        if(Level.CurrentIndexLevel == 120)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
        if(Level.CurrentIndexLevel == 121)
        {
            AllocateBonusButton(0, bonusList[0]);
            AllocateBonusButton(1, bonusList[1]);
            AllocateBonusButton(3, bonusList[1]);
            AllocateBonusButton(4, bonusList[0]);
        }

         // Levels 122 to 125 have no block; 126 is the highest level that gets a button, a single
         // bonusList[0] in slot 2.
         if (Level.CurrentIndexLevel == 126)
        {
            AllocateBonusButton(2, bonusList[0]);
        }
    }

    /// <summary>
    /// A slot number above 4 would overrun the five-entry bonus4ButtonBonus. Allocating one slot
    /// twice keeps the last bonus. The sprite goes to the button's SpriteRenderer, so each button
    /// needs one.
    /// </summary>
    void AllocateBonusButton(short buttonBonusPosition, Bonus bonus)
    {
        bonusButton [buttonBonusPosition].SetActive (true);
        bonusButton [buttonBonusPosition].GetComponent<SpriteRenderer>().sprite = bonus.sprite;
        bonus4ButtonBonus [buttonBonusPosition] = bonus;
    }

    /// <summary>
    /// Enjoies the bonus.
    /// </summary>
    /// <param name="buttonBonusType">Button bonus type.</param>
    public static void EnjoyBonus (Bonus buttonBonusType)
    {
        AudioController.playSoundEffect(10);

        if (buttonBonusType.bonusType == Bonus.BonusType.DestroyPiece) {
            Piece.DestroyPiece = true;
        } else if (buttonBonusType.bonusType == Bonus.BonusType.UnlockPiece) {
            Piece.UnlockPiece = true;
        }
    }

    /// <summary>
    /// SetActive(false) hides each button at once, since Destroy only removes it at the end of the
    /// frame. Afterwards the bonusButton entries refer to destroyed objects, so this instance
    /// cannot allocate buttons again.
    /// </summary>
    public void desallocateBonusButtons()
    {
        foreach (GameObject button in bonusButton)
        {
            button.GetComponent<SpriteRenderer>().sprite = null;
            button.SetActive(false); 
            Destroy (button);
        }           
        // All five shared slots are reset because the array is static and outlives the destroyed
        // buttons.
        bonus4ButtonBonus[0] = null;
        bonus4ButtonBonus[1] = null;
        bonus4ButtonBonus[2] = null;
        bonus4ButtonBonus[3] = null;
        bonus4ButtonBonus[4] = null;
    }
		
	// Update is called once per frame
	void Update () {

        // On key release, Up adds 10 to the shared GameController.actualTime and Down subtracts 5,
        // with no bound either way.
        if (Input.GetKeyUp (KeyCode.UpArrow)) {
            GameController.actualTime += 10;
        }
        if (Input.GetKeyUp (KeyCode.DownArrow)) {
            GameController.actualTime -= 5;
        }
	}
}
