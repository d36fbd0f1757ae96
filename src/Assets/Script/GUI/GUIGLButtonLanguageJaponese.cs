/*
 * A click plays a sound effect and calls setLanguageToJaponese on the scene's Language object.
 */
using UnityEngine;

public class GUIGLButtonLanguageJaponese : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(3);
        GameObject.Find("Language").GetComponent<Language>().setLanguageToJaponese();
    }
}
