/*
 * Board button that opens the in-game configuration screen when clicked and shows one of three
 * sprites. Piece scripts reach it through the static reference set in Awake. Sprite 2 starts a
 * rocking motion: Update sets the ImageAutoRotate angle to 10 until the rotation's z component
 * passes 0.3, then to -2 until it drops below -0.3, and repeats.
 */
using UnityEngine;

public class BoardButtonAction : MonoBehaviour 
{
    public GameController gameController;
    public GameObject guiDuringGameConfig;

    public Sprite[] sprite;
    public SpriteRenderer image;

    private bool back, forth;

    public void changeImage (int i)
    {
        image.sprite = sprite [i];
        // Both flags are cleared on every change, so only sprite 2 leaves the rocking running.
        forth = back = false;
    
        switch(i)
        {
            case 0:
                image.GetComponent<ImageAutoRotate>().angle = -0.5f;
            break;

            case 1: 
                image.GetComponent<ImageAutoRotate>().angle = 3.0f;
            break;

            case 2:
                image.transform.localRotation = Quaternion.identity;
                forth = true;
            break;
        }

    }

    void Update()
    {
        if (forth) {
            image.GetComponent<ImageAutoRotate> ().angle = 10.0f;

            // localRotation[2] is the quaternion's z component, not an angle in degrees.
            if (image.transform.localRotation[2] > 0.3f)
            {
                forth = false;
                back = true;
            }
        } else if (back) {
            image.GetComponent<ImageAutoRotate> ().angle = -2.0f;

            if (image.transform.localRotation [2] < -0.3) {
                forth = true;
                back = false;
            }
        }
    }
        

    void Awake()
    {
        Piece.boardButtonAction = this;
    }

    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        // The current level is stored in Level.temporaryLevel as the screen opens.
        gameController.State = State.ConfiguringDuringPlay;  
        guiDuringGameConfig.SetActive (true);
        Level.temporaryLevel = Level.CurrentIndexLevel;
    }
}
