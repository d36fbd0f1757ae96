/*
 * Holds hasOneGUI while shown; closing it also returns the game to State.Playing.
 */
using UnityEngine;

public class GUIGraduateLevel : MonoBehaviour {
	
	void OnEnable () {
		GameReference.hasOneGUI = true;
	}
	
	void OnDisable () {
		GameController.state = State.Playing;
		GameReference.hasOneGUI = false;
	}
}
