/*
 * A click wipes saved progress. It clears the controller's continue state, deletes the moves, time
 * and fatalities keys, and zeroes the watched, easter-egg and level-reached flags. It then resets
 * the in-memory counters, reruns graduateLevel.Start and shows a warning for 4 seconds.
 */
using UnityEngine;

public class GUIGCButtonClearContinue : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(0);

        GameReference.gameController.clearContinue();

        PlayerPrefs.DeleteKey("DZPMoves");
        PlayerPrefs.DeleteKey("DZPTime");
        PlayerPrefs.DeleteKey("DZPFatalities");
        PlayerPrefs.SetInt("DZPOWasWatched",0);
        PlayerPrefs.SetInt("DZPEasterEgg",0);
        PlayerPrefs.SetInt("DZPLevelReached",0);

        GameReference.gameController.MovesCount = 0;
        GameReference.gameController.TimeCount = 0.0f;
        GameReference.gameController.FatalitiesCount = 0;
        GameReference.gameController.graduateLevel.Start();

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Warning, Language.gameText[9], 4f));
    }
}
