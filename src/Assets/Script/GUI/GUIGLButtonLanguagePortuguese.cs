/*
 * A click plays a sound effect and calls setLanguageToPortuguese on the scene's Language object.
 */
using UnityEngine;

public class GUIGLButtonLanguagePortuguese : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(3);
        GameObject.Find("Language").GetComponent<Language>().setLanguageToPortuguese();
    }
}
