/*
 * Looks up the game controller, audio controller and level text by object name in Awake and
 * exposes them, with the hasOneGUI flag, as static fields.
 */
using UnityEngine;

public class GameReference : MonoBehaviour
{
    public static bool hasOneGUI;
    public static GameController gameController;
    public static AudioController audioController;
    public static TextMesh levelText;

	void Awake()
	{
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
		audioController = GameObject.Find("AudioController").GetComponent<AudioController>();	
		levelText = GameObject.Find("TextFieldLevel").GetComponent<TextMesh>();	
	}

}
