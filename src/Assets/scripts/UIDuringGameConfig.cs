/*
 * Hides the music options when the settings panel opens at game end, and maps Escape to the
 * continue button.
 */
using UnityEngine;

public class UIDuringGameConfig : MonoBehaviour
{	  
	public GameController gameController;
	public GameObject MusicOptions;

	void OnEnable() 
	{		
			
		if (gameController.State == State.GameEnding)
			this.MusicOptions.SetActive(false);
		else
			this.MusicOptions.SetActive(true);
	}

	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// Finds the button by name on each press and calls its OnMouseDown as if it were
			// clicked.
			GameObject.Find("ButtonDuringGameContinue").GetComponent<GUIDGCButtonGameContinue>().OnMouseDown();
		}
	}
}
