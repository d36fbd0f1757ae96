/*
 * A click plays a sound effect and calls gameController.startInterfaceSelect.
 */
using UnityEngine;

public class GUIGCButtonClose : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(7);
        GameReference.gameController.startInterfaceSelect();
    }
}
