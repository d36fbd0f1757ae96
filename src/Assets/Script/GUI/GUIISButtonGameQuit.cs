/*
 * A click plays a sound effect and calls gameController.quitGame.
 */
using UnityEngine;

public class GUIISButtonGameQuit : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(7);
        GameReference.gameController.quitGame();
    }
}
