/*
 * Finishes the current level through the shared game controller when clicked.
 */
using UnityEngine;

public class BoardButtonFinalize : MonoBehaviour 
{

    void OnMouseDown()
    {
        GameReference.gameController.finalizeLevel();
    }
}
