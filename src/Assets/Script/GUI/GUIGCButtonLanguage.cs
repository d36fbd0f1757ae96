/*
 * A click sets the scene's Language object to no language and hides the controller's
 * guiInterfaceSelected panel.
 */
using UnityEngine;

public class GUIGCButtonLanguage : MonoBehaviour
{
    void OnMouseDown()
    {
        AudioController.playSoundEffect(1);
        GameObject.Find("Language").GetComponent<Language>().setLanguageToNone();
        GameReference.gameController.guiInterfaceSelected.SetActive(false);

    }
}
