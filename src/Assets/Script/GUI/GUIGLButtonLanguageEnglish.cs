/*
 * A click plays a sound effect and calls setLanguageToEnglish on the scene's Language object.
 */
using UnityEngine;

public class GUIGLButtonLanguageEnglish : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(3);
        GameObject.Find("Language").GetComponent<Language>().setLanguageToEnglish();
    }
}
