/*
 * A click plays a sound effect and calls gameController.startGameConfig.
 */
using UnityEngine;

public class GUIISButtonStartGameConfig : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        GameReference.gameController.startGameConfig();
    }
}
