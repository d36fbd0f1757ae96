/*
 * Sets Level.developerLevelTrich, advances the current level index by two (capped at 128) and
 * shows the new index in the level text.
 */
using UnityEngine;

public class EasterEgg : MonoBehaviour {
    
    public static void nextLevel()
    {
        Level.developerLevelTrich = true;

        if (Level.CurrentIndexLevel + 2 > 128)
            Level.CurrentIndexLevel = 128;
        else
            Level.CurrentIndexLevel += 2;

        GameReference.gameController.levelText.GetComponent<TextMesh>().text = Level.currentIndexLevel.ToString();
    }
}
