/*
 * Restarts the current level through the shared game controller when clicked.
 */
using UnityEngine;

public class BoardButtonRestart : MonoBehaviour 
{
	void OnMouseDown()
    {
        GameReference.gameController.RestartLevel();
	}
}
