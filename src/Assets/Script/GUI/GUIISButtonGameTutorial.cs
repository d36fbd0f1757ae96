/*
 * A click plays a sound effect and calls gameController.startGameTutorial.
 */
using UnityEngine;

public class GUIISButtonGameTutorial : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        GameReference.gameController.startGameTutorial();
    }
}
