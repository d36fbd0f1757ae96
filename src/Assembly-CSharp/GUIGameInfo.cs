/*
 * Holds GameReference.hasOneGUI true while this panel is enabled.
 */
using UnityEngine;

public class GUIGameInfo : MonoBehaviour {

	void OnEnable () {
		GameReference.hasOneGUI = true;
	}

	void OnDisable () {
		GameReference.hasOneGUI = false;
	}
}
