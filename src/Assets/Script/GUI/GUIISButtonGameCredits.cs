/*
 * The click sets EndingController.mayClose before loading GameEnding, so the ending plays with its
 * close button and leaves the watched flag alone.
 */
using UnityEngine;

public class GUIISButtonGameCredits : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        EndingController.mayClose = true;
        Application.LoadLevel("GameEnding");
    }
}
