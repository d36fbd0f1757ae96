/*
 * A clickable component whose mouse-down handler performs no action.
 */
using UnityEngine;

public class ButtonGameEndingPurchase : MonoBehaviour {

    void OnMouseDown()
    {
        
    }
}
