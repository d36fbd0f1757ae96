/*
 * Clicking plays a sound and opens guiLevelNavigator, but only while no other GUI is open and
 * GUIDuringGameConfig is active.
 */
using UnityEngine;

public class FieldLevel : MonoBehaviour {
    public GameObject guiLevelNavigator;

    void OnMouseDown()
    {
		if(!GameReference.hasOneGUI){
	        try
	        {
	            // GameObject.Find returns null when the object is inactive or absent, so
	            // activeSelf throws and the catch just logs.
	            if (GameObject.Find("GUIDuringGameConfig").activeSelf)
	            {
	                AudioController.playSoundEffect(0);
	                guiLevelNavigator.SetActive(true);
	            }
	        }
	        catch
	        {
	            print("DontShow!");
	        }
		}
    }
}
