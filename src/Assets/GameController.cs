/*
 * Runs a play session. It keeps the moves, time and fatalities counters, saves them in PlayerPrefs
 * and shows them as on-screen text, switches GUI panels and the shared State as menus open and
 * play begins, and runs the per-frame countdown. Menu buttons call the start* methods, which clear
 * board objects through cleanCurrentLevel before Level.loadLevel builds a level and
 * bonusController.check4Bonus runs. finalizeLevel or the Return key launches checkConnections;
 * when every connector ends up connected it calls nextLevel, which advances, saves progress or
 * starts the ending scene. State, lastPieceSelected and actualTime are static, so the static
 * helpers and other classes share them.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
    public TextMesh textMovesCount;
    public int movesCount;
    /// <summary>
    /// Setting the property also refreshes textMovesCount; assigning movesCount directly leaves the
    /// displayed number stale.
    /// </summary>
    public int MovesCount
    {
        get { return movesCount; }
        set
        {
            movesCount = value;
            textMovesCount.text = value.ToString();
        }
    }

    public TextMesh textTimeCount;
    public float timeCount;
    /// <summary>
    /// The display shows whole seconds only, e.g. 12.9 is shown as "12", while the field keeps the
    /// fraction.
    /// </summary>
    public float TimeCount
    {
        get { return timeCount; }
        set
        {
            timeCount = value;
            textTimeCount.text = ((int)TimeCount).ToString();
        }
    }
    public TextMesh textFatalitiesCount;
    public int fatalitiesCount;
    /// <summary>
    /// Unlike moves and time, fatalities are written to PlayerPrefs on every assignment, not only
    /// when the component is disabled or a level ends.
    /// </summary>
    public int FatalitiesCount
    {
        get { return fatalitiesCount; }
        set
        {
            fatalitiesCount = value;
            textFatalitiesCount.text = value.ToString();
            PlayerPrefs.SetInt("DZPFatalities", FatalitiesCount);
        }
    }

    public Level level;
    public AudioController audioController;
    public BonusController bonusController;
    public AdversityController adversityController;
    public GameObject gameBoard;
    public GameObject TitleGameField;
    /// <summary>
    /// Piece that ToSeal and staticDelete act on; it is static so those static methods can reach it
    /// without an instance.
    /// </summary>
    public static Transform lastPieceSelected;
    public GameObject boardButtons;
    public GameObject levelText;
    public TextMesh timeText;


    public static State state;
    /// <summary>
    /// Only Playing shows the board buttons and title; Starting and every other state hide the
    /// buttons. Assigning the static field state directly skips these toggles.
    /// </summary>
    public State State
    {
        get { return state; }
        set
        {
            if (value == State.Playing)
            {
                boardButtons.SetActive(true);
                TitleGameField.SetActive(true);
            }
            else if (value == State.Starting)
            {
                boardButtons.SetActive(false);
            }
            else
            {
                boardButtons.SetActive(false);
            }
            state = value;
        }
    }
    /// <summary>
    /// Seconds left on the level countdown; Update lowers it while playing and starts timeIsOver
    /// once it reaches zero.
    /// </summary>
    public static float actualTime;

    public GameObject guiLanguage;
    public GameObject guiInterfaceSelected;
    public GameObject guiGameConfig;
    public GameObject guiDuringGameConfig;

    public GameObject guiGameMessage;

    public GraduateLevel graduateLevel;

    /// <summary>
    /// Camera size comes from the saved preference, or defaults to 6.6 on first run. The counters
    /// are restored through their properties so the text meshes update, and time is restored only
    /// in whole seconds because it is saved as an int.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.HasKey("DZPOGraphicSize"))
        {
            Camera.main.orthographicSize = PlayerPrefs.GetFloat("DZPOGraphicSize");
        }
        else
        {
            Camera.main.orthographicSize = 6.6f;
        }

        guiGameMessage.SetActive(true);

        MovesCount = PlayerPrefs.GetInt("DZPMoves");
        TimeCount = PlayerPrefs.GetInt("DZPTime");
        FatalitiesCount = PlayerPrefs.GetInt("DZPFatalities");
    }
    /// <summary>
    /// With no language chosen yet, only the language panel and a prompt appear; otherwise it goes
    /// straight to interface selection. An exception from the start track is caught and logged, so
    /// Start still finishes.
    /// </summary>
    public void Start()
    {
        //just once
        if (Language.lang == Language.LANG.none)
        {
            StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[2], 0.25f));
            guiLanguage.SetActive(true);
        }
        else
        {
            startInterfaceSelect();
            StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[0], 2f));
            StartCoroutine(GameMessage.showMessage(ImageType.Information, 0, 2.5f, 5f, 5f));
            try
            {
                AudioController.playShortTrack(1);
            }
            catch
            {
                print("Erro: GameController.Start > AudioController.playShortTrack(1);");
            }
        }
    }

    /// <summary>
    /// Time is stored truncated to whole seconds, e.g. 95.7 is saved as 95.
    /// </summary>
    void OnDisable()
    {
        PlayerPrefs.SetInt("DZPMoves", movesCount);
        PlayerPrefs.SetInt("DZPTime", (int)timeCount);
        PlayerPrefs.SetInt("DZPFatalities", FatalitiesCount);
    }


    public void toSeal()
    {
        ToSeal();
    }
    /// <summary>
    /// Sealing toggles only outside Playing. If no piece is selected, or it has no Piece component,
    /// the exception is caught and only a message is printed.
    /// </summary>
    public static void ToSeal()
    {
        try
        {
            if (state == State.Playing)
            {
                print("Erro: Nao se pode selar uma peça durante o play.");
            }
            else
            {
                lastPieceSelected.GetComponent<Piece>().IsSealed = !lastPieceSelected.GetComponent<Piece>().IsSealed;
            }
        }
        catch
        {
            print("Erro: Nao ha peca selecionada para selar.");
        }
    }

    public void delete()
    {
        staticDelete();
    }
    /// <summary>
    /// With nothing selected, the exception is caught and a message is printed instead.
    /// </summary>
    public static void staticDelete()
    {
        try
        {
            Destroy(lastPieceSelected.gameObject);
        }
        catch
        {
            print("Erro: Nao ha peca selecionada para excluir.");
        }
    }

    void Update()
    {
        //configurations ....
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Switching to ConfiguringDuringPlay also stops the countdown below, which runs only
            // in Playing, and Level.temporaryLevel records the level that was open.
            if (State == State.Playing)
            {
                guiDuringGameConfig.SetActive(true);
                State = State.ConfiguringDuringPlay;
                Level.temporaryLevel = Level.CurrentIndexLevel;
            }

            if (State == State.GameEnding)
            {
                guiDuringGameConfig.SetActive(true);
            }
        }

        //shortcut keys..........
        if (State == State.Playing)
        {
            // The arrow keys only change the level index and its text, without reloading the
            // board; Shift+Right jumps 5 levels instead of 1.
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                Level.developerLevelTrich = true;
                Level.CurrentIndexLevel--;
                levelText.GetComponent<TextMesh>().text = Level.currentIndexLevel.ToString();
            }
            else
                if (Input.GetKeyUp(KeyCode.RightArrow))
                {
                    Level.developerLevelTrich = true;
                    Level.CurrentIndexLevel += (!Input.GetKey(KeyCode.LeftShift) ? 1 : 5);
                    levelText.GetComponent<TextMesh>().text = Level.currentIndexLevel.ToString();
                }
        }

        //time's over!
        if (State == State.Playing && !GameReference.hasOneGUI)
        {
            // The countdown pauses whenever a GUI is open (GameReference.hasOneGUI). The elapsed
            // frame time is also added to the total TimeCount.
            if (actualTime > 0)
            {
                actualTime -= Time.deltaTime;
                timeText.text = ((int)actualTime).ToString();
                TimeCount += Time.deltaTime;
            }
            else
            {
                actualTime = 0;
                // timeIsOver sets State to Loading before its first yield, so this branch is not
                // entered again on later frames. The flag keeps it from starting while endOfGame
                // is running.
                if (!endProcessStarted)
                {
                    StartCoroutine(timeIsOver());
                }
            }
        }

        //debug connect
        if (Input.GetKeyDown(KeyCode.Return) && State == State.Playing)
        {
            StartCoroutine(checkConnections());
        }

        if (Input.GetKeyDown(KeyCode.F12) && State == State.Playing)
        {
            StartCoroutine(endOfGame());
        }
    }

    /// <summary>
    /// Returns to the start menu: only the interface selection panel and board stay visible, and
    /// the board is emptied.
    /// </summary>
    public void startInterfaceSelect()
    {
        levelText.SetActive(false);
        guiLanguage.SetActive(false);
        guiInterfaceSelected.SetActive(true);
        guiGameConfig.SetActive(false);
        guiDuringGameConfig.SetActive(false);
        gameBoard.SetActive(true);

        State = State.Starting;

        cleanCurrentLevel();
    }
    /// <summary>
    /// A new game always loads level 0; the old pieces are cleared first so they do not mix with
    /// the new level's pieces.
    /// </summary>
    public void startGamePlay()
    {
        guiInterfaceSelected.SetActive(false);
        guiGameConfig.SetActive(false);
        levelText.SetActive(true);

        cleanCurrentLevel();

        boardButtons.SetActive(true);

        level.loadLevel(0, true);

        levelText.GetComponent<TextMesh>().text = Level.currentIndexLevel.ToString();
        bonusController.check4Bonus();

        State = State.Playing;

        AudioController.playLongTrack(0);

        graduateLevel.updateGraduate(Level.CurrentIndexLevel);
    }

    public void startGameContinue()
    {
        guiInterfaceSelected.SetActive(false);
        guiGameConfig.SetActive(false);
        levelText.SetActive(true);

        cleanCurrentLevel();

        boardButtons.SetActive(true);

        // Resumes from the saved level; GetInt returns 0 when nothing was saved, so this then
        // matches a new game.
        level.loadLevel(PlayerPrefs.GetInt("DZPLevel"), true);

        levelText.GetComponent<TextMesh>().text = Level.currentIndexLevel.ToString();
        bonusController.check4Bonus();

        State = State.Playing;

        AudioController.playLongTrack(0);

        graduateLevel.updateGraduate(Level.CurrentIndexLevel);
    }

    public void startGameTutorial()
    {
        Application.LoadLevel("GameTutorial");
    }
    /// <summary>
    /// Only the in-play config returns to Playing; from other states, such as GameEnding, the
    /// panels just close.
    /// </summary>
    public void continueDuringGame()
    {
        guiGameConfig.SetActive(false);
        guiDuringGameConfig.SetActive(false);
        boardButtons.SetActive(true);

        if (State == State.ConfiguringDuringPlay)
        {
            State = State.Playing;
        }

    }

    public void startGameConfig()
    {
        guiInterfaceSelected.SetActive(false);
        guiGameConfig.SetActive(true);
        levelText.SetActive(false);

        cleanCurrentLevel();

        boardButtons.SetActive(false);

        State = State.ConfiguringGame;
    }

    public void startDuringGameConfig()
    {
        guiGameConfig.SetActive(false);
        guiDuringGameConfig.SetActive(true);
        levelText.SetActive(false);

        boardButtons.SetActive(false);
    }

    public void duringGameToInterfaceSelect()
    {
        AudioController.playShortTrack(1);

        startInterfaceSelect();
    }

    /// <summary>
    /// Saves the current counters and resets the continue point to level 0, both in PlayerPrefs and
    /// in Level.levelSaved.
    /// </summary>
    public void clearContinue()
    {
        PlayerPrefs.SetInt("DZPMoves", movesCount);
        PlayerPrefs.SetInt("DZPTime", (int)timeCount);
        PlayerPrefs.SetInt("DZPLevel", 0);
        Level.levelSaved = 0;
    }
    public void RestartLevel()
    {
        if (State == State.Playing)
        {
            AudioController.playSoundEffect(4);
            // The seconds still left on the countdown are added to TimeCount before the same level
            // reloads.
            TimeCount += actualTime;

            cleanCurrentLevel();

            level.loadLevel(Level.CurrentIndexLevel, true);
            bonusController.check4Bonus();
        }
    }

    /// <summary>
    /// Ending rules, checked in order: if the next index is past the last level, or with any
    /// fatality when the current index is 120 or more, or when the next index reaches
    /// graduateLevels[6], the ending scene starts. Otherwise the next level loads.
    /// </summary>
    void nextLevel()
    {
        //save actual moves / time
        PlayerPrefs.SetInt("DZPMoves", movesCount);
        PlayerPrefs.SetInt("DZPTime", (int)timeCount);

        if (Level.CurrentIndexLevel + 1 >= Level.totalLevels)
        {
            //event end dragon era
            StartCoroutine(endOfGame());
        }
        else
        {
            if (Level.CurrentIndexLevel >= 120 && FatalitiesCount > 0)
            {
                StartCoroutine(endOfGame());
            }
            else
            {

                if ( ((Level.CurrentIndexLevel + 1) >= GraduateLevel.graduateLevels[6])
                    && FatalitiesCount > 0)
                {
                    StartCoroutine(endOfGame());

                }
                else
                {
                    Level.CurrentIndexLevel += 1;

                    cleanCurrentLevel();

                    level.loadLevel(Level.CurrentIndexLevel, true);
                    levelText.GetComponent<TextMesh>().text = Level.currentIndexLevel.ToString();
                    bonusController.check4Bonus();

                    graduateLevel.updateGraduate(Level.CurrentIndexLevel);
                }
            }
        }
        //so the game's continue can know what is the current level
        if (Level.CurrentIndexLevel > PlayerPrefs.GetInt("DZPLevel") && Level.CurrentIndexLevel < 121)
        {
            PlayerPrefs.SetInt("DZPLevel", (Level.CurrentIndexLevel <= 0 ? 0 : Level.CurrentIndexLevel));
            Level.levelSaved = PlayerPrefs.GetInt("DZPLevel");
        }

        // DZPLevelReached keeps the highest index reached, whatever the continue point is.
        if (PlayerPrefs.GetInt("DZPLevelReached") < Level.currentIndexLevel)
        {
            PlayerPrefs.SetInt("DZPLevelReached", Level.currentIndexLevel);            
        }  
        
    }

    /// <summary>
    /// Empties the board: destroys Piece and Crumb objects, detaches every Base's sealer and resets
    /// Piece's static flags. Unity runs Destroy at the end of the frame, not at once.
    /// </summary>
    public static void cleanCurrentLevel()
    {
        GameObject[] pieces = GameObject.FindGameObjectsWithTag("Piece");
        foreach (var piece in pieces)
        {
            Destroy(piece);
        }
        GameObject[] minipieces = GameObject.FindGameObjectsWithTag("Crumb");
        foreach (var minipiece in minipieces)
        {
            Destroy(minipiece);
        }

        GameObject[] bases = GameObject.FindGameObjectsWithTag("Base");
        foreach (var b in bases)
        {
            b.GetComponent<Base>().sealer = null;
        }

        Piece.DestroyPiece = false;
        Piece.UnlockPiece = false;
    }

    public IEnumerator timeIsOver()
    {
        AudioController.playSoundEffect(5);

        // Loading stops the countdown branch in Update; after the 3 s message the same level
        // reloads and play resumes.
        State = State.Loading;

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[3], 2f));
        StartCoroutine(GameMessage.showMessage(ImageType.GameOver, -1, 3f, 3f, 5f));

        yield return new WaitForSeconds(3f);

        cleanCurrentLevel();

        level.loadLevel(Level.CurrentIndexLevel, true);
        bonusController.check4Bonus();

        State = State.Playing;
    }

    /// <summary>
    /// True while endOfGame is waiting to change scenes; Update checks it before starting
    /// timeIsOver.
    /// </summary>
    bool endProcessStarted = false;

    public IEnumerator endOfGame()
    {
        endProcessStarted = true;

        StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[4], 3f));

        yield return new WaitForSeconds(3f);

        // EndingController.mayClose is cleared before the GameEnding scene loads.
        EndingController.mayClose = false;
        Application.LoadLevel("GameEnding");

        endProcessStarted = false;
    }

    public void finalizeLevel()
    {
        // Loading blocks a second call and stops the countdown while connections are checked.
        if (State == State.Playing)
        {
            State = State.Loading;
            StartCoroutine(checkConnections());
        }
    }

    /// <summary>
    /// Kept as a field so the recolor pass at the end of checkConnections uses the same pieces
    /// found at its start.
    /// </summary>
    GameObject[] pieces;
    public IEnumerator checkConnections()
    {
        // Connectors are switched on first because FindGameObjectsWithTag below returns only
        // active objects.
        pieces = GameObject.FindGameObjectsWithTag("Piece");
        foreach (var p in pieces)
        {
            foreach (var c in p.GetComponent<Piece>().Connectors)
            {
                c.SetActive(true);
                c.GetComponent<Connector>().Connected = false;
            }
        }

        // Waits 0.2 s before reading any otherConnector link.
        yield return new WaitForSeconds(0.2f);

        GameObject[] connectors = GameObject.FindGameObjectsWithTag("Connector");
        foreach (var c in connectors)
        {
            // Chains start only at connectors named Connector_PI01. Each step marks a link's two
            // ends and jumps to the far end's otherSide, waiting 0.1 s per step. Example:
            // A.otherConnector = B, B.otherSide = C, C.otherConnector = D, D.otherSide null marks
            // A, B, C and D as connected, then stops.
            if (c.name == "Connector_PI01")
            {
                Connector con = c.GetComponent<Connector>();
                bool goAhead = true;
                while (goAhead)
                {
                    yield return new WaitForSeconds(0.1f);
                    if (con.otherConnector != null)
                    {
                        con.Connected = true;
                        con = con.otherConnector;
                        con.Connected = true;
                        if (con.otherSide != null)
                        {
                            con = con.otherSide;
                        }
                        else { goAhead = false; }
                    }
                    else { goAhead = false; }
                }
            }
        }

        bool ok = true;
        foreach (var c in connectors)
        {
            // At the first unconnected connector the check fails: connected ones are made
            // transparent, an error shows for 2 s and the loop exits. With no connectors at all,
            // ok stays true and the level advances.
            if (c.GetComponent<Connector>().Connected != true)
            {
                AudioController.playSoundEffect(2);
                ok = false;

                foreach (GameObject g in connectors)
                {
                    if (g.GetComponent<Connector>().Connected == true)
                    {
                        g.GetComponent<Connector>().changeColor(new Color(0, 0, 0, 0));
                    }
                }

                StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Error, Language.gameText[5], 2f));

                yield return new WaitForSeconds(2f);
            }
            if (!ok) break;
        }
        if (ok == true)
        {
            AudioController.playSoundEffect(3);

            StartCoroutine(GameMessage.showMessage(GameMessage.TextType.Information, Language.gameText[6], 2f));
            yield return new WaitForSeconds(2f);
            nextLevel();
        }

        // Resets every connector (flag, link, active state, white color) so the next check starts
        // fresh, then tints sealed pieces.
        foreach (var c in connectors)
        {
            c.GetComponent<Connector>().Connected = false;
            c.GetComponent<Connector>().otherConnector = null;
            c.SetActive(false);
        }
        foreach (GameObject g in connectors)
        {
            g.GetComponent<Connector>().changeColor(new Color(1, 1, 1, 1));
        }
        foreach (GameObject g in pieces)
        {
            if (g.GetComponent<Piece>().isSealed == true)
            {
                g.GetComponent<SpriteRenderer>().color = new Color(0.9f, 0.9f, 0.7f);
            }
        }

        // endOfGame may have been started from nextLevel; any other outcome returns to Playing.
        if (State != State.GameEnding)
        {
            State = State.Playing;
        }
    }

    public void quitGame()
    {
        Application.Quit();
    }
}
