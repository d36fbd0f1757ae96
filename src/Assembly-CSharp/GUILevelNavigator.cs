/*
 * Shows one group of level buttons at a time, starting at the group that holds the current level,
 * and holds hasOneGUI while open.
 */
using UnityEngine;

public class GUILevelNavigator : MonoBehaviour
{
    public GameObject[] levelGroup;
    public int actualLevelGroup = 0;

    public int ActualLevelGroup
    {
        get { return actualLevelGroup; }
        set
        {
            // Clamps into 0 to levelGroup.Length - 1, so the prior and next buttons can step
            // freely.
            if (value > levelGroup.Length - 1)
                value = levelGroup.Length - 1;
            if (value < 0)
                value = 0;
            actualLevelGroup = value;
        }
    }

    void OnEnable()
    {
        // Picks the last threshold not above the current level: level 45 passes 0, 20 and 40, so
        // group 2.
        for (int i = 0; i < GraduateLevel.graduateLevels.Length; i++)
            if (Level.currentIndexLevel >= GraduateLevel.graduateLevels[i])
                ActualLevelGroup = i;
        
        for (int i = 0; i < levelGroup.Length; i++)
            levelGroup[i].SetActive(i == ActualLevelGroup);
		
		GameReference.hasOneGUI = true;
    }

    void OnDisable()
    {
		GameReference.hasOneGUI = false;
	}
}
