/*
 * Maps Escape to GameController.startInterfaceSelect, finding the controller by name on each
 * press.
 */
using UnityEngine;

public class UIGameConfig : MonoBehaviour
{	   

	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			GameObject.Find("GameController").GetComponent<GameController>().startInterfaceSelect();
		}
	}
}
