/*
 * Plays the ending as a timed slideshow that alternates localized lines from Language.gameText
 * with ending images shown through GameMessage coroutines, then loads the "Game" scene. Awake
 * reads the watched flag and the saved camera size from PlayerPrefs, and Start shows the close
 * button when the static mayClose is set and launches the sequence. GUIISButtonGameCredits sets
 * mayClose to true before loading this scene. Escape returns to "Game" early, but only once the
 * ending counts as watched. When mayClose is false, finishing the sequence stores the watched flag
 * so later viewings can be skipped.
 */
using UnityEngine;
using System.Collections;

public class EndingController : MonoBehaviour
{
    /// <summary>
    /// Set before this scene loads, and as a static it keeps its value across scene loads; when
    /// true it shows the close button and stops the end of the sequence from writing the watched
    /// flag.
    /// </summary>
    public static bool mayClose;
    public GameObject guiGameMessage;
    public GameObject buttonClose;

    /// <summary>
    /// Mirrors DZPOWasWatched == 1 and is the only gate on the Escape skip in Update.
    /// </summary>
    bool wasWatched;

    void Awake()
    {
        // On first run the key is stored as 0, so the ending starts out unwatched.
        if (!PlayerPrefs.HasKey("DZPOWasWatched"))
            PlayerPrefs.SetInt("DZPOWasWatched", 0);

        wasWatched = (PlayerPrefs.GetInt("DZPOWasWatched") == 1) ? true : false;

        // The message GUI is switched on in Awake, so it is already active when Start begins the
        // sequence.
        guiGameMessage.SetActive(true);

        // Uses the size saved by GUIGCButtonScreenAdjust when one exists; the 6.6 default lies
        // inside the 6 to 8 range the adjust buttons keep.
        if (PlayerPrefs.HasKey("DZPOGraphicSize"))
            Camera.main.orthographicSize = PlayerPrefs.GetFloat("DZPOGraphicSize");
        else
            Camera.main.orthographicSize = 6.6f;
    }

    void Start()
    {
        // With mayClose false the close button stays hidden for the whole ending.
        buttonClose.SetActive(mayClose);
        StartCoroutine(endingGame());
    }

    void Update()
    {
        // GetKeyUp reports only the frame the key is released, so holding Escape loads the scene
        // once.
        if (Input.GetKeyUp(KeyCode.Escape) && wasWatched)
        {
            Application.LoadLevel("Game");
        }
    }

    /// <summary>
    /// Each step starts a showMessage coroutine and then waits exactly its display time, so the
    /// steps run one after another without overlapping. Text steps take 7.5 s and image steps 9 s.
    /// The sequence has 18 text waits (135 s), 18 image waits (162 s) and a final 20 s image, about
    /// 317 s in all, before the scene changes. Text indices run from 36 to 53 and image indices
    /// from 0 to 18.
    /// </summary>
    IEnumerator endingGame()
    {
        print(GameMessage.messageTextObject);
        print(GameMessage.messageImageObject);

        // Image steps grow from scale 0.75 to 4 unless a step passes its own final scale.
        float defaulTextTime = 7.5f;
        float defaulImageTime = 9f;
        float defaulScaleInitial = 0.75f;
        float defaulScaleFinal = 4f;

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[36], defaulTextTime));
        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[36], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 0, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[37], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        // This image ends at scale 1.6 rather than the default 4, as images 14, 15 and 17 do;
        // image 16 ends at 2.
        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 1, defaulImageTime, defaulScaleInitial, 1.6f));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[38], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 2, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[39], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 3, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[40], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 4, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[41], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 5, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[42], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 6, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[43], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 7, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[44], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 8, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[45], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 9, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[46], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[47], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[48], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 10, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[49], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 11, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[50], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 12, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[51], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 13, defaulImageTime, defaulScaleInitial, defaulScaleFinal));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[52], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 14, defaulImageTime, defaulScaleInitial, 1.6f));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 15, defaulImageTime, defaulScaleInitial, 1.6f));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 16, defaulImageTime, defaulScaleInitial, 2f));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 17, defaulImageTime, defaulScaleInitial, 1.6f));
        yield return new WaitForSeconds(defaulImageTime);

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[53], defaulTextTime));
        yield return new WaitForSeconds(defaulTextTime);

        // The last image stays up for 20 s, and the wait below matches that time.
        StartCoroutine(GameMessage.showMessage(ImageType.Ending, 18, 20, defaulScaleInitial, 1.6f));
        yield return new WaitForSeconds(20f);

        // Only a full run reached from outside the credits button marks the ending as watched;
        // credits viewings leave the saved flag untouched.
        if (!mayClose)
        {
            PlayerPrefs.SetInt("DZPOWasWatched", 1);
            wasWatched = true;
        }

        Application.LoadLevel("Game");
    }
}
