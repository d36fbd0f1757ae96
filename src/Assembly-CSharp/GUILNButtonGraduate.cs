/*
 * Shows this grade's image according to the static isOn, which all buttons share, for grades up to
 * GraduateLevel.actualGraduate; higher grades stay hidden.
 */
using UnityEngine;

public class GUILNButtonGraduate : MonoBehaviour {
    public GameObject gratuateImage;
    public int graduateLevel;
    public static bool isOn;

    void OnEnable()
    {
        if (graduateLevel <= GraduateLevel.actualGraduate)
            gratuateImage.SetActive(isOn);
        else
            gratuateImage.SetActive(false);
    }

    void OnMouseDown()
    {
        print("graduateLevel: " + graduateLevel + " - GraduateLevel.actualGraduate: " + GraduateLevel.actualGraduate);
        if (graduateLevel <= GraduateLevel.actualGraduate)
        {
            // Flips the shared flag; other buttons pick up the new value only when they are next
            // enabled.
            isOn = !isOn;
            gratuateImage.SetActive(isOn);
        }
    }
}
