/*
 * Turns a click on a bug into one reaction, taken from the first matching flag in this order:
 * destroy by click, destroy by a pending DestroyPiece bonus (which the click uses up), pause
 * through pauseMove(20, 50), or shoo a frog. Every click adds to MovesCount, even one that matches
 * no flag. Destroying leaves a spot through SpotCreator and adds to FatalitiesCount.
 */
using UnityEngine;

public class InteractionReader : MonoBehaviour {

    public GameObject penaltyObject;

    public bool canBePaused;
    public bool canBeShooed;
    public bool destroyedByClick;
    public bool destroyedByObject;

    private SpotCreator spotCreator;
    private Bug bug;

    void Awake ()
    {
        bug = GetComponentInParent<Bug>();
        // Needs a scene object named SpotCreator with that component, or Awake throws.
        spotCreator = GameObject.Find("SpotCreator").GetComponent<SpotCreator>();
    }

    public void OnMouseDown ()
    {
        GameReference.gameController.MovesCount ++;

        if (destroyedByClick) 
        {
            AudioController.playSoundEffect(9);
            destroyBug();
        } 
        else if (destroyedByObject && Piece.DestroyPiece) 
        {
            AudioController.playSoundEffect(8);
            Piece.DestroyPiece = false;
            destroyBug ();
        } 
        else if(canBePaused)
        {
            AudioController.playSoundEffect(9);
            StartCoroutine(bug.pauseMove(20, 50));
        }
        else if(canBeShooed)
        {
            AudioController.playSoundEffect(7);
            // canBeShooed relies on a Frog on this object or a parent.
            GetComponentInParent<Frog>().goNextPosition(true);
        }
    }

    public void OnMouseUp ()
    {
    }

    private void destroyBug ()
    {
        // A fly carrying a piece leaves its spot on that piece; any other bug leaves it at this
        // object's position.
        if(bug.type == Bug.Type.Fly && 
            bug.GetComponent<Fly>().pickedup != null) {
            spotCreator.fleck(bug.GetComponent<Fly>().pickedup);
        }
        else {
            spotCreator.fleck (transform.position);
        }

        Destroy (bug.gameObject);
        GameReference.gameController.FatalitiesCount++;


    }
}
