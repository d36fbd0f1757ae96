/*
 * Sets up the interface-select screen on enable. It positions the continue label for the current
 * language and shows the saved level number on the continue button.
 */
using UnityEngine;

public class UIInterfaceSelect : MonoBehaviour
{	   
	public bool isDeveleperTest;
	public GameObject boardButtonForwardLevel;
	public GameObject boardButtonBackwardLevel;
	public TextMesh textGameContinue;
	public GUIISButtonGameContinue guiisButtonGameContinue;
	
	public void OnEnable()
	{	
		adjustTextGameContinue();
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no saved level: sprite 1 with
		// an empty label. Any other value uses sprite 0 and shows the number.
		int levelSave = PlayerPrefs.GetInt("DZPLevel"); 

		if(levelSave == 0) {
			guiisButtonGameContinue.changeSprite(1);
			textGameContinue.text = string.Empty;
		} else {
			guiisButtonGameContinue.changeSprite(0);
			textGameContinue.text = PlayerPrefs.GetInt("DZPLevel").ToString();
		}

		this.gameObject.SetActive(true);
	}

	public void adjustTextGameContinue()
	{
		// Japanese places the label at (0.5, 4.75); all other languages use (5.2, 4.9), keeping
		// the current z.
		if( Language.lang == Language.LANG.jpn )
		{						
			this.textGameContinue.gameObject.transform.position = new Vector3(0.5f,4.75f,this.textGameContinue.gameObject.transform.position.z);
		}
		else
		{
			this.textGameContinue.gameObject.transform.position = new Vector3(5.2f,4.9f,this.textGameContinue.gameObject.transform.position.z);
		}		
	}
	
}
