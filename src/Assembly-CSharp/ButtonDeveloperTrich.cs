/*
 * Clicking sets the saved level and reached level to 120 and writes the level-based saves.
 */
using UnityEngine;

public class ButtonDeveloperTrich : MonoBehaviour {

	void OnMouseDown () {
        SaveController.level = 120;
        SaveController.levelReached = 120;
        SaveController.updateLevelBasedSaves();
    }
}
