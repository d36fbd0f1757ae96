/*
 * Clicking plays sound effect 7 and deactivates guiToDeactivate.
 */
using UnityEngine;

public class GUIGenericButtonClose : MonoBehaviour {
    public GameObject guiToDeactivate;

    void OnMouseDown () {
        AudioController.playSoundEffect(7);
        guiToDeactivate.SetActive(false);
    }
}
