/*
 * A click moves the selected level down by one, updates the label and sets the restart flag when
 * the choice differs from Level.temporaryLevel. A click made while the label already reads "0"
 * unlocks the easter egg once: it saves the flag, spawns a bug through AdversityController and
 * relabels the display "DZ".
 */
using UnityEngine;

public class GUIDGCButtonLevelPrior : MonoBehaviour
{
    public TextMesh levelText;

    void OnMouseDown()
    {
        bool wasAtLevelZero = false;

        if (levelText.text.Equals("0"))
        {
            wasAtLevelZero = true;
        }

        Level.developerLevelTrich = true;

        Level.CurrentIndexLevel--;
        levelText.text = Level.currentIndexLevel.ToString();

        if (Level.CurrentIndexLevel > 0)
            AudioController.playSoundEffect(10);
        else
            AudioController.playSoundEffect(1);

        GUIDGCButtonGameContinue.RestartLevel = Level.CurrentIndexLevel == Level.temporaryLevel ? false : true;

        if (wasAtLevelZero && !SaveController.easterEgg)
        {
            SaveController.easterEgg = true;
            SaveController.updatePlayerPrefs("DZPEasterEgg");
            GameObject.Find("AdversityController").GetComponent<AdversityController>().instantiate1Bug(2);
            levelText.text = "DZ";
        }
    }
}
