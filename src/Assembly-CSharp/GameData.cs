/*
 * A statistics panel showing moves, time and fatalities from the game controller, the reached
 * level and per-level averages. The smudge shows when the easter-egg preference is 1. addBug
 * trades one saved level for one fatality with penalty effects and refreshes the panel by calling
 * OnEnable again. If that leaves the current level above the saved one, closing the panel restarts
 * at the saved level.
 */
using UnityEngine;
using System.Collections;

public class GameData : MonoBehaviour {
    public TextMesh movesCount;
    public TextMesh timeCount;
    public TextMesh fatalitiesCount;
    public TextMesh avaliationGrade;
    public TextMesh levelReached;
    public TextMesh moveAvarage;
    public TextMesh timeAvarage;
    public GameObject penality;
    public GameObject smudge;

    bool reloadLevel = false;

    void OnEnable()
    {
        movesCount.text = GameReference.gameController.MovesCount.ToString();
        timeCount.text = ((int)GameReference.gameController.TimeCount).ToString();
        fatalitiesCount.text = GameReference.gameController.FatalitiesCount.ToString();

        print("SaveController.levelReached: " + SaveController.levelReached);
        print("GameReference.gameController.MovesCount: " + GameReference.gameController.MovesCount);
        print("GameReference.gameController.TimeCount: " + GameReference.gameController.TimeCount);

        levelReached.text = PlayerPrefs.GetInt(SaveController.LEVELREACHED).ToString();
        // Divides by reached + 1 so level 0 does not divide by zero; 300 moves with 4 reached
        // gives 300 / 5 = 60, in integer division.
        moveAvarage.text = (GameReference.gameController.MovesCount / (PlayerPrefs.GetInt(SaveController.LEVELREACHED) + 1)).ToString();
        timeAvarage.text = ((int)(GameReference.gameController.TimeCount / (PlayerPrefs.GetInt(SaveController.LEVELREACHED) + 1))).ToString();
        smudge.SetActive(PlayerPrefs.GetInt(SaveController.EASTEREGG) == 1 ? true : false);
		GameReference.hasOneGUI = true;
    }

    /// <summary>
    /// Runs only with a saved level and at least one fatality; otherwise it just shows a zero
    /// penalty at the fatalities label. Example: saved 10, fatalities 3 gives saved 9 and
    /// fatalities 2, and a current level of 10 drops to 9 with reloadLevel set.
    /// </summary>
    public IEnumerator addBug()
    {
        if (Level.levelSaved > 0 && GameReference.gameController.FatalitiesCount > 0)
        {
            // Penalty's static fields are set before each Instantiate of penality, and
            // alternativeInitialPoint goes back to Vector3.zero 0.1 s after the last one.
            Penalty.timePenalty = (Level.levelSaved - 1) - PlayerPrefs.GetInt(SaveController.LEVELREACHED);
            Penalty.lostTime = true;
            Penalty.alternativeInitialPoint = levelReached.transform.position;
            Instantiate(penality);

            // The lowered saved level is written to both the level and reached-level keys.
            PlayerPrefs.SetInt(SaveController.LEVEL, Level.levelSaved = Level.levelSaved - 1);
            PlayerPrefs.SetInt(SaveController.LEVELREACHED, Level.levelSaved);

            yield return new WaitForSeconds(0.1f);
            Penalty.timePenalty = -1;
            Penalty.lostTime = true;
            Penalty.alternativeInitialPoint = fatalitiesCount.transform.position;
            Instantiate(penality);
            PlayerPrefs.SetInt(SaveController.FATALITIES, GameReference.gameController.FatalitiesCount = GameReference.gameController.FatalitiesCount - 1);

            yield return new WaitForSeconds(0.1f);
            Penalty.alternativeInitialPoint = Vector3.zero;
            if (Level.CurrentIndexLevel > Level.levelSaved)
            {
                Level.CurrentIndexLevel = Level.levelSaved;
                reloadLevel = true;
            }
            // Refreshes the labels from the new values and sets hasOneGUI again.
            OnEnable();
        }
        else
        {
            Penalty.timePenalty = 0;
            Penalty.lostTime = true;
            Penalty.alternativeInitialPoint = fatalitiesCount.transform.position;
            Instantiate(penality);

            yield return new WaitForSeconds(0.1f);
            Penalty.alternativeInitialPoint = Vector3.zero;
        }
    }

    void OnDisable()
    {
        // Once set, each later close re-clicks the continue button with RestartLevel on.
        if (reloadLevel)
        {
            GUIDGCButtonGameContinue.RestartLevel = true;
            GameObject.Find("ButtonDuringGameContinue").GetComponent<GUIDGCButtonGameContinue>().OnMouseDown();
        }
		GameReference.hasOneGUI = false;
    }
}
