/*
 * Clicking plays a sound and toggles guiGameInfo, but only while no other GUI is open and
 * GUIDuringGameConfig is found active.
 */
using UnityEngine;

public class FieldTitlePuzzle : MonoBehaviour
{
    public GameObject guiGameInfo;

    void OnMouseDown()
    {
		if(!GameReference.hasOneGUI){
	        try
	        {
	            if (GameObject.Find("GUIDuringGameConfig").activeSelf)
	            {
	                AudioController.playSoundEffect(0); 
	                guiGameInfo.SetActive(!guiGameInfo.activeSelf);
	            }
	        }
	        catch
	        {
	            print("DontShow!");
	        }
		}
    }
}
