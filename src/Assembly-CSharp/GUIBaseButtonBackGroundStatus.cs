/*
 * translate fills the moves, time and fatalities labels from Language.gameText entries 10, 11 and
 * 12.
 */
using UnityEngine;

public class GUIBaseButtonBackGroundStatus : MonoBehaviour {
    public TextMesh textMoves;
    public TextMesh textTime;
    public TextMesh textFatalities;

    public void translate () {
        textMoves.text = Language.gameText[10];
        textTime.text = Language.gameText[11];
        textFatalities.text = Language.gameText[12];
    }
}
