/*
 * Clicking plays a sound and opens guiGameData, but only while no other GUI is open and
 * GUIDuringGameConfig is found active.
 */
using UnityEngine;

public class FieldTime : MonoBehaviour
{
    public GameObject guiGameData;

    void OnMouseDown()
    {
		if(!GameReference.hasOneGUI){
        	try{
	            if (GameObject.Find("GUIDuringGameConfig").activeSelf)
	            {
	                AudioController.playSoundEffect(0);
	                guiGameData.SetActive(true);
	            }
	        }
	        catch
	        {
	            print("DontShow!");
	        }
		}
    }
}
