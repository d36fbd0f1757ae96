/*
 * A level button whose child TextMesh shows its level number; the text colour both shows and
 * decides whether the level can be chosen.
 */
using UnityEngine;

public class GUILNButtonChooseLevel : MonoBehaviour {
    public int graduateLevel;

    void OnEnable()
    {
        int saveLevel = int.Parse(GetComponentInChildren<TextMesh>().text);
        // Levels above Level.levelSaved get their grade colour, or dark grey from
        // graduateLevels[5] up to below graduateLevels[6]; reached levels are black. Example:
        // saved 45, button 50 → grade colour, not clickable.
        if (saveLevel > Level.levelSaved)
            if (saveLevel >= GraduateLevel.graduateLevels[5] && saveLevel < GraduateLevel.graduateLevels[6])
                GetComponentInChildren<TextMesh>().color = new Color(0.2f, 0.2f, 0.2f);
            else
                GetComponentInChildren<TextMesh>().color = GraduateLevel.graduateColor[graduateLevel];
        else
            GetComponentInChildren<TextMesh>().color = Color.black;
    }

    void OnMouseDown()
    {
        // Only black text is clickable, so the colour set in OnEnable is the lock.
        if (GetComponentInChildren<TextMesh>().color.Equals(Color.black))
        {
            string _l = GetComponentInChildren<TextMesh>().text;
            Level.CurrentIndexLevel = int.Parse(_l);
            GameReference.levelText.text = _l;
            // Restart only when the chosen level differs from Level.temporaryLevel.
            GUIDGCButtonGameContinue.RestartLevel = Level.CurrentIndexLevel == Level.temporaryLevel ? false : true;
            GameObject.Find("GUILevelNavigator").SetActive(false);
            GameObject.Find("ButtonDuringGameContinue").GetComponent<GUIDGCButtonGameContinue>().OnMouseDown();
        }
    }
}
