/*
 * Clicking plays sound 1, steps the navigator to the previous level group (the setter stops at 0)
 * and shows only that group.
 */
using UnityEngine;

public class GUILNButtonLevelGroupPrior : MonoBehaviour {
    public GUILevelNavigator guiLevelNavigator;

    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        guiLevelNavigator.ActualLevelGroup -=1;

        for (int i = 0; i < guiLevelNavigator.levelGroup.Length; i++)
            guiLevelNavigator.levelGroup[i].SetActive(i == guiLevelNavigator.actualLevelGroup);
    }
}
