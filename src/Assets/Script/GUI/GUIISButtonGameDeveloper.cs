/*
 * A click loads the GameLevelCreator scene directly, without a sound effect.
 */
using UnityEngine;

public class GUIISButtonGameDeveloper : MonoBehaviour
{
    void OnMouseDown() 
    {
        Application.LoadLevel("GameLevelCreator");
    }
}
