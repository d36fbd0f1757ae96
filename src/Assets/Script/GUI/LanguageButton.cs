/*
 * Only on first run, stores LanguageIsPortuguese as 1 when the system language is Portuguese and 0
 * otherwise; later runs keep whatever is stored.
 */
using UnityEngine;

public class LanguageButton : MonoBehaviour {
    public TextMesh text;
    public TutorialController tutorialController;
	
    void Awake()
    {
        if (!PlayerPrefs.HasKey("LanguageIsPortuguese"))
        {
            if (Application.systemLanguage == SystemLanguage.Portuguese)
                PlayerPrefs.SetInt("LanguageIsPortuguese", 1);
            else
                PlayerPrefs.SetInt("LanguageIsPortuguese" , 0);
        }
    }
}
