/*
 * A click moves the selected level up by one only while it is below both the saved DZPLevel
 * progress and 121, choosing the sound to match. It then updates the label and flags a restart
 * whenever the choice differs from Level.temporaryLevel.
 */
using UnityEngine;

public class GUIDGCButtonLevelNext : MonoBehaviour
{
    public TextMesh levelText;

    void OnMouseDown()
    {
        Level.developerLevelTrich = true;

        if (Level.CurrentIndexLevel < PlayerPrefs.GetInt("DZPLevel") && Level.CurrentIndexLevel < 121)
        {
            AudioController.playSoundEffect(10);
            Level.CurrentIndexLevel++;
        }
        else
            AudioController.playSoundEffect(1);

        levelText.text = Level.currentIndexLevel.ToString();
        GUIDGCButtonGameContinue.RestartLevel = Level.CurrentIndexLevel == Level.temporaryLevel ? false : true;
    }
}
