/*
 * Reloads the scene named Game when clicked, through Application.LoadLevel.
 */
using UnityEngine;

public class ButtonGameEndingClose : MonoBehaviour 
{
    void OnMouseDown()
    {
        Application.LoadLevel("Game");
    }
}
