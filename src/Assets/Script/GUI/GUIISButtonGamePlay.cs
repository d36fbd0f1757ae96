/*
 * A click plays a sound effect and calls gameController.startGamePlay.
 */
using UnityEngine;

public class GUIISButtonGamePlay : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(0);
        GameReference.gameController.startGamePlay();
    }
}
