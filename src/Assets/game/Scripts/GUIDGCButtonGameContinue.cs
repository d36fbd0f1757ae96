/*
 * Resumes play from the in-game menu when clicked. If the static RestartLevel flag was set, the
 * level is also restarted after resuming, and every object tagged Penalty is reset to show a time
 * bonus of 1 in red. The flag is cleared on every click, so something must set it again before
 * each restart.
 */
using UnityEngine;

public class GUIDGCButtonGameContinue : MonoBehaviour 
{
    private static bool restartLevel;
    public GameObject[] penalties;
    public TextMesh levelText;


    public static bool RestartLevel
    {
        get{ return restartLevel;}
        set{ restartLevel = value;}
    }

    public void OnMouseDown()
    {
        AudioController.playSoundEffect(0);

        // The label is refreshed before resuming or restarting, so it shows the level index as it
        // stood at the click.
        levelText.text = Level.currentIndexLevel.ToString();

        if (RestartLevel) 
        {
            GameReference.gameController.continueDuringGame ();
            GameReference.gameController.RestartLevel ();
        }
        else
        {
            GameReference.gameController.continueDuringGame ();
        }

        // Restart P1's penalty
        if (RestartLevel) 
        {
            // An exception here, such as a Penalty object without a TextMesh, is caught and only
            // logged.
            try 
            {
                Penalty.timeBonus = 1;
                penalties = GameObject.FindGameObjectsWithTag ("Penalty");

                foreach(GameObject p in penalties)
                {
                    p.GetComponent<TextMesh>().text = Penalty.timeBonus.ToString();
                    p.GetComponent<TextMesh>().color = Color.red;
                }

            } catch 
            {
                print("Sem objetos 'Penalty'.");
            }
        }

        RestartLevel = false;
    }
}
