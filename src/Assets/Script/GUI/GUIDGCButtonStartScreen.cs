/*
 * A click plays a sound effect and calls gameController.duringGameToInterfaceSelect.
 */
using UnityEngine;

public class GUIDGCButtonStartScreen : MonoBehaviour
{
    void OnMouseDown() 
    {
        AudioController.playSoundEffect(7);
        GameReference.gameController.duringGameToInterfaceSelect();
    }
}
