// Stand-in for the scenes and prefabs made in the Unity editor: each scene is a method that creates
// the objects the scripts look up, with their names, tags, components, wired fields and positions.
// Creation order is Awake order. Sprites wired here (not read from Resources) are named placeholders.
using UnityEngine;

static class Scenes
{
    public static readonly string[] names = { "Splash", "Game", "GameTutorial", "GameEnding", "GameLevelCreator" };

    public static void Register()
    {
        PlayerLoop.scenes.Add(("Splash", Splash));
        PlayerLoop.scenes.Add(("Game", () => Game(false)));
        PlayerLoop.scenes.Add(("GameTutorial", GameTutorial));
        PlayerLoop.scenes.Add(("GameEnding", GameEnding));
        PlayerLoop.scenes.Add(("GameLevelCreator", () => Game(true)));
    }

    // ---------- helpers ----------

    static GameObject Make(string name, Transform parent, float x, float y, float z)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static SpriteRenderer Image(GameObject g, string sprite)
    {
        SpriteRenderer renderer = g.AddComponent<SpriteRenderer>();
        // Unity's Sprite has no public constructor: a real sprite is an imported asset or is built
        // from a texture by Sprite.Create, while here a sprite is made from nothing but a name,
        // and a null name leaves the renderer with no sprite, as an unset sprite field does in
        // Unity.
        renderer.sprite = sprite == null ? null : new Sprite(sprite);
        return renderer;
    }

    static TextMesh Text(GameObject g, string text)
    {
        TextMesh mesh = g.AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static CircleCollider2D Circle(GameObject g, float radius, bool trigger)
    {
        CircleCollider2D circle = g.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = trigger;
        return circle;
    }

    // a clickable button: a sprite, a collider and its script
    static T Button<T>(string name, Transform parent, float x, float y, float z, string sprite) where T : Component
    {
        GameObject g = Make(name, parent, x, y, z);
        Image(g, sprite);
        Box(g, 1.4f, 1.2f, false);
        return g.AddComponent<T>();
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = new Sprite(prefix + i);
        return sprites;
    }

    static GameObject Prefab(GameObject g)
    {
        // In Unity a prefab is an asset made in the editor rather than an object built at scene
        // start; here it is built like any other object in the scene and then passed to
        // PlayerLoop.MakePrefab.
        PlayerLoop.MakePrefab(g);
        return g;
    }

    static void MainCamera(float x, float y)
    {
        GameObject camera = Make("Main Camera", null, x, y, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 6.6f;
    }

    static GameObject GameMessageObjects(float x, float y)
    {
        GameObject gui = Make("GUIGameMessage", null, x, y, -8);
        gui.AddComponent<GameMessage>();
        GameObject text = Make("MessageText", gui.transform, x, y + 1.5f, -8);
        Image(text, "MessageBackground").color = new Color(1, 1, 1, 0);
        for (int i = 0; i < 5; i++)
            Text(Make("MessageLine" + (i + 1), text.transform, x, y + 2.5f - i * 0.5f, -8.1f), string.Empty);
        text.AddComponent<MessageTextObject>();
        GameObject image = Make("MessageImage", gui.transform, x, y - 1f, -8);
        Image(image, null).color = new Color(1, 1, 1, 0);
        MessageImageObject images = image.AddComponent<MessageImageObject>();
        images.InformationSprite = new[] { new Sprite("Welcome"), new Sprite("Information"), new Sprite("DestroyBonus"), new Sprite("UnlockBonus") };
        images.GameOverSprite = new[] { new Sprite("GameOver") };
        images.EndingSprite = Sprites("Ending", 19);
        return gui;
    }

    static AudioController Audio()
    {
        GameObject audio = new GameObject("AudioController");
        audio.AddComponent<AudioSource>();
        return audio.AddComponent<AudioController>();
    }

    // ---------- Splash ----------

    static void Splash()
    {
        MainCamera(0, 0);
        Image(Make("SplashLogo", null, 0, 0, 1), "SplashLogo");
        GameObject splash = new GameObject("Splash");
        splash.AddComponent<Splash>().splashScreen = Image(Make("SplashScreen", splash.transform, 0, 0, 0), "SplashScreen");
    }

    // ---------- prefabs of the Game scene ----------

    static GameObject PenaltyPrefab()
    {
        GameObject penalty = new GameObject("Penalty");
        penalty.tag = "Penalty";
        Text(penalty, string.Empty);
        penalty.AddComponent<Penalty>();
        return Prefab(penalty);
    }

    static readonly Vector2 east = new Vector2(0.8f, 0), north = new Vector2(0, 0.8f), west = new Vector2(-0.8f, 0), south = new Vector2(0, -0.8f);

    // code 00..05; at rotation 0 ('e') the connectors stand at these edges, paired as the path runs through the piece
    static GameObject PiecePrefab(string name, GameObject penalty, params (string name, Vector2 edge, int otherSide)[] connectors)
    {
        GameObject piece = Make(name, null, 0, 0, 1);
        piece.tag = "Piece";
        Image(piece, name);
        Box(piece, 1.5f, 1.5f, true);
        Piece script = piece.AddComponent<Piece>();
        script.penaltyObject = penalty;
        script.sealer = Image(Make("Sealer", piece.transform, 0, 0, 0.9f), "Sealer");
        script.sealer.enabled = false;
        script.Connectors = new GameObject[connectors.Length];
        Connector[] scripts = new Connector[connectors.Length];
        for (int i = 0; i < connectors.Length; i++)
        {
            GameObject connector = Make(connectors[i].name, piece.transform, connectors[i].edge.x, connectors[i].edge.y, 1);
            connector.tag = "Connector";
            Circle(connector, 0.15f, true);
            scripts[i] = connector.AddComponent<Connector>();
            connector.SetActive(false);
            script.Connectors[i] = connector;
        }
        for (int i = 0; i < connectors.Length; i++)
            if (connectors[i].otherSide >= 0)
                scripts[i].otherSide = scripts[connectors[i].otherSide];
        return Prefab(piece);
    }

    static GameObject BugPrefab(string name, Bug.Type type, float z, bool clickOnReader)
    {
        GameObject bug = Make(name, null, 0, 0, z);
        bug.tag = "Adversity";
        Image(bug, name);
        bug.AddComponent<Animator>();
        Box(bug, 0.4f, 0.4f, true).enabled = false;
        if (!clickOnReader)
            Circle(bug, 0.4f, false);
        GameObject reader = Make("InteractionReader", bug.transform, 0, 0, z);
        if (clickOnReader)
            Circle(reader, 0.4f, true);
        reader.AddComponent<InteractionReader>();
        return bug;
    }

    // ---------- Game (and the level creator, which is the Game scene with the creator's buttons) ----------

    static void Game(bool levelCreator)
    {
        MainCamera(3.2f, 3.2f);
        GameObject guiGameMessage = GameMessageObjects(3.2f, 4f);
        AudioController audioController = Audio();
        new GameObject("GameReference").AddComponent<GameReference>();
        new GameObject("SaveController").AddComponent<SaveController>();

        GameObject penalty = PenaltyPrefab();

        // top of the screen: level, title, countdown, bonus buttons; bottom: status, rank marks
        GameObject levelField = Make("TextFieldLevel", null, 0.4f, 9f, -1);
        Text(levelField, "0").fontSize = 32;
        Box(levelField, 1.2f, 1f, false);
        Image(Make("LabelLevel", null, 0.4f, 9.6f, -1), null);
        GameObject title = Make("TitleGameField", null, 3.2f, 9f, -1);
        SpriteRenderer titleLabel = Image(title, null);
        Box(title, 3f, 1f, false);
        GameObject timeField = Make("TextFieldTime", null, 6f, 9f, -1);
        TextMesh timeText = Text(timeField, "0");
        Box(timeField, 1.2f, 1f, false);
        Image(Make("LabelTime", null, 6f, 9.6f, -1), null);

        GameObject status = Make("BaseButtonBackGround_04", null, 3.2f, -2.6f, -1);
        Image(status, "StatusBackground");
        GUIBaseButtonBackGroundStatus statusLabels = status.AddComponent<GUIBaseButtonBackGroundStatus>();
        statusLabels.textMoves = Text(Make("LabelMoves", status.transform, 0.4f, -2.3f, -1.1f), string.Empty);
        statusLabels.textTime = Text(Make("LabelElapsed", status.transform, 3.2f, -2.3f, -1.1f), string.Empty);
        statusLabels.textFatalities = Text(Make("LabelFatalities", status.transform, 6f, -2.3f, -1.1f), string.Empty);
        TextMesh movesCount = Text(Make("TextMovesCount", status.transform, 0.4f, -2.9f, -1.1f), "0");
        TextMesh timeCount = Text(Make("TextTimeCount", status.transform, 3.2f, -2.9f, -1.1f), "0");
        TextMesh fatalitiesCount = Text(Make("TextFatalitiesCount", status.transform, 6f, -2.9f, -1.1f), "0");

        // the board: 25 bases, index 0 top-left to 24 bottom-right, 1.6 apart
        GameObject boardObject = Make("Board", null, 0, 0, 2);
        Board board = boardObject.AddComponent<Board>();
        board.basePieces = new GameObject[Board.TOTAL_PIECES_BASE];
        for (int i = 0; i < Board.TOTAL_PIECES_BASE; i++)
        {
            GameObject b = Make("Base" + i.ToString("00"), boardObject.transform, 1.6f * (i % 5), 6.4f - 1.6f * (i / 5), 2);
            b.tag = "Base";
            Image(b, "Base");
            Box(b, 1f, 1f, true);
            b.AddComponent<Base>().position = i;
            board.basePieces[i] = b;
        }

        GameObject boardButtons = Make("BoardButtons", null, 3.2f, -1.3f, -1);
        BoardButtonAction action = Button<BoardButtonAction>("BoardButtonAction", boardButtons.transform, 0, -1.3f, -1, "ButtonAction");
        action.sprite = new[] { new Sprite("ActionMenu"), new Sprite("ActionUnlock"), new Sprite("ActionDestroy") };
        GameObject actionImage = Make("ActionImage", action.transform, 0, -1.3f, -1.1f);
        action.image = Image(actionImage, "ActionMenu");
        actionImage.AddComponent<ImageAutoRotate>().angle = -0.5f;
        Button<BoardButtonRestart>("BoardButtonRestart", boardButtons.transform, 3.2f, -1.3f, -1, "ButtonRestart");
        Button<BoardButtonFinalize>("BoardButtonFinalize", boardButtons.transform, 6.4f, -1.3f, -1, "ButtonFinalize");

        GameObject levelObject = new GameObject("Level");
        Level level = levelObject.AddComponent<Level>();
        level.board = board;
        level.pieces = new[]
        {
            PiecePrefab("PecaInicio", penalty, ("Connector_PI01", east, -1)),
            PiecePrefab("PecaFim", penalty, ("Connector_PF01", east, -1)),
            PiecePrefab("PecaNula", penalty),
            PiecePrefab("PecaReta", penalty, ("Connector_E", east, 1), ("Connector_W", west, 0)),
            PiecePrefab("PecaCurva", penalty, ("Connector_S", south, 1), ("Connector_E", east, 0)),
            PiecePrefab("PecaCruz", penalty, ("Connector_E", east, 1), ("Connector_W", west, 0), ("Connector_N", north, 3), ("Connector_S", south, 2)),
        };

        GameObject crumb = Make("Crumb", null, 0, 0, 0.5f);
        crumb.tag = "Crumb";
        Image(crumb, "Crumb0");
        Circle(crumb, 0.3f, true);
        GameObject crumbling = Make("Crumbling", crumb.transform, 0, 0, 0.4f);
        Image(crumbling, "Crumbling");
        crumb.AddComponent<Crumb>().crumbling = crumbling;
        CrumbCreator crumbCreator = new GameObject("CrumbCreator").AddComponent<CrumbCreator>();
        crumbCreator.crumb = Prefab(crumb);
        crumbCreator.sprite = Sprites("Crumb", 3);

        GameObject spot = new GameObject("Spot");
        Image(spot, "Spot0");
        Circle(spot, 0.3f, true);
        spot.AddComponent<Spot>();
        GameObject spotDummy = new GameObject("SpotDummy");
        Image(spotDummy, "Spot0");
        spotDummy.AddComponent<Spot>();
        GameObject spotCreatorObject = new GameObject("SpotCreator");
        spotCreatorObject.AddComponent<ParticleSystem>();
        SpotCreator spotCreator = spotCreatorObject.AddComponent<SpotCreator>();
        spotCreator.spot = Prefab(spot);
        spotCreator.spotDummy = Prefab(spotDummy);
        spotCreator.sprite = Sprites("Spot", 3);

        GameObject beetle = BugPrefab("Beetle", Bug.Type.Beetle, -1, false);
        Beetle beetleScript = beetle.AddComponent<Beetle>();
        beetleScript.type = Bug.Type.Beetle;
        beetleScript.hasAlternationAnimationSpeed = true;
        InteractionReader beetleReader = beetle.GetComponentInChildren<InteractionReader>();
        beetleReader.canBePaused = beetleReader.destroyedByObject = true;
        GameObject fly = BugPrefab("Fly", Bug.Type.Fly, -1.5f, true);
        fly.AddComponent<Fly>().type = Bug.Type.Fly;
        fly.GetComponentInChildren<InteractionReader>().destroyedByClick = true;
        GameObject frog = BugPrefab("Frog", Bug.Type.Frog, -1, false);
        Frog frogScript = frog.AddComponent<Frog>();
        frogScript.type = Bug.Type.Frog;
        frogScript.smudgedImage = Sprites("Smudged", 3);
        frogScript.smudge = new GameObject("Smudged");
        Image(frogScript.smudge, "Smudged0");
        Prefab(frogScript.smudge);
        InteractionReader frogReader = frog.GetComponentInChildren<InteractionReader>();
        frogReader.canBeShooed = frogReader.destroyedByObject = true;
        foreach (GameObject bug in new[] { beetle, fly, frog })
        {
            bug.GetComponentInChildren<InteractionReader>().penaltyObject = penalty;
            Prefab(bug);
        }
        AdversityController adversityController = new GameObject("AdversityController").AddComponent<AdversityController>();
        adversityController.beetle = beetle;
        adversityController.fly = fly;
        adversityController.frog = frog;

        GameObject bonusObject = new GameObject("BonusController");
        BonusController bonusController = bonusObject.AddComponent<BonusController>();
        bonusController.bonusList = new[]
        {
            new Bonus { bonusType = Bonus.BonusType.UnlockPiece, sprite = new Sprite("BonusUnlock") },
            new Bonus { bonusType = Bonus.BonusType.DestroyPiece, sprite = new Sprite("BonusDestroy") },
        };
        bonusController.bonusButton = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            ButtonBonus button = Button<ButtonBonus>("ButtonBonus" + i, bonusObject.transform, 1.6f * i, 8.1f, -2, null);
            button.buttonImage = button.gameObject;
            button.bonusIndex = i;
            bonusController.bonusButton[i] = button.gameObject;
        }

        ShakeReader shakeReader = new GameObject("ShakeReader").AddComponent<ShakeReader>();
        shakeReader.goal = 2;
        shakeReader.adv = adversityController;
        shakeReader.penalty = penalty;

        // the rank panel and the rank marks
        GameObject guiGraduate = Make("GUIGraduateLevel", null, 3.2f, 3.2f, -7);
        Image(guiGraduate, "RankBackground");
        guiGraduate.AddComponent<GUIGraduateLevel>();
        GraduateLevel graduateLevel = new GameObject("GraduateLevel").AddComponent<GraduateLevel>();
        graduateLevel.GUIGraduateLevel = guiGraduate;
        graduateLevel.graduateImages = Sprites("Rank", 7);
        graduateLevel.title01 = Text(Make("RankTitle01", guiGraduate.transform, 3.2f, 6.4f, -7.1f), string.Empty);
        graduateLevel.title02 = Text(Make("RankTitle02", guiGraduate.transform, 3.2f, 5.6f, -7.1f), string.Empty);
        graduateLevel.title03 = Text(Make("RankTitle03", guiGraduate.transform, 3.2f, 0.8f, -7.1f), string.Empty);
        graduateLevel.graduateImage = Image(Make("RankImage", guiGraduate.transform, 3.2f, 3.2f, -7.1f), null);
        Button<GUIGenericButtonClose>("ButtonRankClose", guiGraduate.transform, 3.2f, -0.6f, -7.2f, "Close").guiToDeactivate = guiGraduate;
        guiGraduate.SetActive(false);
        graduateLevel.gradeDraw = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            graduateLevel.gradeDraw[i] = Make("RankMark" + i, null, 0.2f + i, -3.3f, -1);
            Image(graduateLevel.gradeDraw[i], "RankMark" + i);
        }

        // scripts that others reach while they wake: GameController before the panels, so its Escape comes first
        GameController gameController = new GameObject("GameController").AddComponent<GameController>();
        gameController.textMovesCount = movesCount;
        gameController.textTimeCount = timeCount;
        gameController.textFatalitiesCount = fatalitiesCount;
        gameController.level = level;
        gameController.audioController = audioController;
        gameController.bonusController = bonusController;
        gameController.adversityController = adversityController;
        gameController.gameBoard = boardObject;
        gameController.TitleGameField = title;
        gameController.boardButtons = boardButtons;
        gameController.levelText = levelField;
        gameController.timeText = timeText;
        gameController.guiGameMessage = guiGameMessage;
        gameController.graduateLevel = graduateLevel;
        action.gameController = gameController;

        SpriteRenderer[] buttonsImage = new SpriteRenderer[18];

        // language choice
        GameObject guiLanguage = Make("GUILanguage", null, 3.2f, 3.2f, -5);
        Button<GUIGLButtonLanguageEnglish>("ButtonEnglish", guiLanguage.transform, 3.2f, 4.8f, -6.5f, "FlagEnglish");
        Button<GUIGLButtonLanguagePortuguese>("ButtonPortuguese", guiLanguage.transform, 3.2f, 3.2f, -6.5f, "FlagPortuguese");
        Button<GUIGLButtonLanguageJaponese>("ButtonJapanese", guiLanguage.transform, 3.2f, 1.6f, -6.5f, "FlagJapanese");
        guiLanguage.SetActive(false);
        gameController.guiLanguage = guiLanguage;

        // the start screen
        GameObject guiInterfaceSelect = Make("GUIInterfaceSelect", null, 3.2f, 3.2f, -5);
        UIInterfaceSelect interfaceSelect = guiInterfaceSelect.AddComponent<UIInterfaceSelect>();
        interfaceSelect.isDeveleperTest = levelCreator;
        buttonsImage[0] = Button<GUIISButtonGamePlay>("ButtonPlay", guiInterfaceSelect.transform, 3.2f, 6.4f, -6, null).GetComponent<SpriteRenderer>();
        GUIISButtonGameContinue continueButton = Button<GUIISButtonGameContinue>("ButtonContinue", guiInterfaceSelect.transform, 3.2f, 4.8f, -6, null);
        continueButton.sprite = new Sprite[2];
        buttonsImage[14] = continueButton.GetComponent<SpriteRenderer>();
        interfaceSelect.guiisButtonGameContinue = continueButton;
        interfaceSelect.textGameContinue = Text(Make("TextGameContinue", continueButton.transform, 5.2f, 4.9f, -6.1f), string.Empty);
        buttonsImage[1] = Button<GUIISButtonStartGameConfig>("ButtonConfig", guiInterfaceSelect.transform, 3.2f, 3.2f, -6, null).GetComponent<SpriteRenderer>();
        buttonsImage[2] = Button<GUIISButtonGameTutorial>("ButtonTutorial", guiInterfaceSelect.transform, 3.2f, 1.6f, -6, null).GetComponent<SpriteRenderer>();
        buttonsImage[5] = Button<GUIISButtonGameCredits>("ButtonCredits", guiInterfaceSelect.transform, 3.2f, 0f, -6, null).GetComponent<SpriteRenderer>();
        buttonsImage[13] = Button<GUIISButtonGameDeveloper>("ButtonDeveloper", guiInterfaceSelect.transform, 0.8f, -1.3f, -6, null).GetComponent<SpriteRenderer>();
        buttonsImage[6] = Button<GUIISButtonGameQuit>("ButtonQuit", guiInterfaceSelect.transform, 5.6f, -1.3f, -6, null).GetComponent<SpriteRenderer>();
        guiInterfaceSelect.SetActive(false);
        gameController.guiInterfaceSelected = guiInterfaceSelect;

        // settings from the start screen
        GameObject guiGameConfig = Make("GUIGameConfig", null, 3.2f, 3.2f, -5);
        guiGameConfig.AddComponent<UIGameConfig>();
        buttonsImage[7] = Button<GUIGCButtonClearContinue>("ButtonClearContinue", guiGameConfig.transform, 3.2f, 6.4f, -6, null).GetComponent<SpriteRenderer>();
        GUIGCButtonScreenAdjust screenAdjust = Button<GUIGCButtonScreenAdjust>("ButtonScreenAdjust", guiGameConfig.transform, 3.2f, 4.8f, -6, null);
        buttonsImage[8] = screenAdjust.GetComponent<SpriteRenderer>();
        screenAdjust.screenAdjustment = Make("ScreenAdjustment", guiGameConfig.transform, 3.2f, 4.8f, -6);
        Button<GUIGCButtonScreenAdjustPlus>("ButtonScreenPlus", screenAdjust.screenAdjustment.transform, 5.4f, 4.8f, -6, "Plus");
        Button<GUIGCButtonScreenAdjustMinus>("ButtonScreenMinus", screenAdjust.screenAdjustment.transform, 1f, 4.8f, -6, "Minus");
        screenAdjust.screenAdjustment.SetActive(false);
        buttonsImage[9] = Button<GUIGCButtonLanguage>("ButtonLanguage", guiGameConfig.transform, 3.2f, 3.2f, -6, null).GetComponent<SpriteRenderer>();
        GUIGCButtonMusicToggle musicToggle = Button<GUIGCButtonMusicToggle>("ButtonMusicToggle", guiGameConfig.transform, 3.2f, 1.6f, -6, null);
        musicToggle.sprite = new Sprite[2];
        buttonsImage[3] = musicToggle.GetComponent<SpriteRenderer>();
        buttonsImage[10] = Button<GUIGCButtonClose>("ButtonConfigClose", guiGameConfig.transform, 3.2f, 0f, -6, null).GetComponent<SpriteRenderer>();
        guiGameConfig.SetActive(false);
        gameController.guiGameConfig = guiGameConfig;

        // pause during play, above and below the board so that its pieces can still be picked
        GameObject guiDuringGameConfig = Make("GUIDuringGameConfig", null, 3.2f, 3.2f, -5);
        UIDuringGameConfig duringGameConfig = guiDuringGameConfig.AddComponent<UIDuringGameConfig>();
        duringGameConfig.gameController = gameController;
        TextMesh levelText = levelField.GetComponent<TextMesh>();
        GUIDGCButtonGameContinue gameContinue = Button<GUIDGCButtonGameContinue>("ButtonDuringGameContinue", guiDuringGameConfig.transform, 3.2f, 8.1f, -6, null);
        gameContinue.levelText = levelText;
        buttonsImage[11] = gameContinue.GetComponent<SpriteRenderer>();
        GUIDGCButtonLevelPrior levelPrior = Button<GUIDGCButtonLevelPrior>("ButtonLevelPrior", guiDuringGameConfig.transform, 0.8f, 8.1f, -6, null);
        levelPrior.levelText = levelText;
        buttonsImage[15] = levelPrior.GetComponent<SpriteRenderer>();
        GUIDGCButtonLevelNext levelNext = Button<GUIDGCButtonLevelNext>("ButtonLevelNext", guiDuringGameConfig.transform, 5.6f, 8.1f, -6, null);
        levelNext.levelText = levelText;
        buttonsImage[16] = levelNext.GetComponent<SpriteRenderer>();
        buttonsImage[12] = Button<GUIDGCButtonStartScreen>("ButtonStartScreen", guiDuringGameConfig.transform, 0f, -1.3f, -6, null).GetComponent<SpriteRenderer>();
        GUIGCButtonMusicToggle musicToggleDuringGame = Button<GUIGCButtonMusicToggle>("ButtonMusicToggleDuringGame", guiDuringGameConfig.transform, 1.6f, -1.3f, -6, null);
        musicToggleDuringGame.sprite = new Sprite[2];
        buttonsImage[4] = musicToggleDuringGame.GetComponent<SpriteRenderer>();
        GameObject musicObject = Make("MusicOptions", guiDuringGameConfig.transform, 4.8f, -1.3f, -6);
        MusicOptions musicOptions = musicObject.AddComponent<MusicOptions>();
        SpriteRenderer musicLabel = Image(Make("LabelMusic", musicObject.transform, 4.8f, -0.7f, -6), null);
        musicOptions.buttonPrior = Button<GUIDGCMusicOptionsButtonPrior>("ButtonMusicPrior", musicObject.transform, 3.2f, -1.3f, -6, "Prior").gameObject;
        musicOptions.buttonPrior.GetComponent<GUIDGCMusicOptionsButtonPrior>().musicOptions = musicOptions;
        musicOptions.buttonForward = Button<GUIDGCMusicOptionsButtonForward>("ButtonMusicForward", musicObject.transform, 6.4f, -1.3f, -6, "Forward").gameObject;
        musicOptions.buttonForward.GetComponent<GUIDGCMusicOptionsButtonForward>().musicOptions = musicOptions;
        musicOptions.textMusicList = Text(Make("TextMusicList", musicObject.transform, 4.8f, -1.1f, -6), string.Empty);
        musicOptions.textMusicName = Text(Make("TextMusicName", musicObject.transform, 4.8f, -1.6f, -6), string.Empty);
        duringGameConfig.MusicOptions = musicObject;
        guiDuringGameConfig.SetActive(false);
        gameController.guiDuringGameConfig = guiDuringGameConfig;
        action.guiDuringGameConfig = guiDuringGameConfig;

        // level navigator: a group of buttons for each rank
        GameObject guiLevelNavigator = Make("GUILevelNavigator", null, 3.2f, 3.2f, -7);
        GUILevelNavigator navigator = guiLevelNavigator.AddComponent<GUILevelNavigator>();
        navigator.levelGroup = new GameObject[GraduateLevel.graduateLevels.Length];
        for (int group = 0; group < navigator.levelGroup.Length; group++)
        {
            GameObject levelGroup = Make("LevelGroup" + group, guiLevelNavigator.transform, 3.2f, 3.2f, -7);
            int first = GraduateLevel.graduateLevels[group];
            int last = group + 1 < GraduateLevel.graduateLevels.Length ? GraduateLevel.graduateLevels[group + 1] : Level.MAX_LEVELS;
            for (int l = first; l < last; l++)
            {
                GUILNButtonChooseLevel choose = Button<GUILNButtonChooseLevel>("ButtonLevel" + l, levelGroup.transform, 1.6f * ((l - first) % 5), 6.4f - 1.6f * ((l - first) / 5), -7.1f, "LevelButton");
                choose.graduateLevel = group;
                Text(Make("TextLevel", choose.transform, choose.transform.position.x, choose.transform.position.y, -7.2f), l.ToString());
            }
            GUILNButtonGraduate graduate = Button<GUILNButtonGraduate>("ButtonGraduate", levelGroup.transform, 3.2f, -1.3f, -7.1f, "RankButton");
            graduate.graduateLevel = group;
            graduate.gratuateImage = Make("GraduateImage", graduate.transform, 3.2f, 3.2f, -7.5f);
            Image(graduate.gratuateImage, "Rank" + group);
            navigator.levelGroup[group] = levelGroup;
        }
        Button<GUILNButtonLevelGroupPrior>("ButtonLevelGroupPrior", guiLevelNavigator.transform, 0f, -1.3f, -7.1f, "Prior").guiLevelNavigator = navigator;
        Button<GUILNButtonLevelGroupNext>("ButtonLevelGroupNext", guiLevelNavigator.transform, 6.4f, -1.3f, -7.1f, "Forward").guiLevelNavigator = navigator;
        Button<GUIGenericButtonClose>("ButtonNavigatorClose", guiLevelNavigator.transform, 6.4f, 8.1f, -7.1f, "Close").guiToDeactivate = guiLevelNavigator;
        guiLevelNavigator.SetActive(false);
        levelField.AddComponent<FieldLevel>().guiLevelNavigator = guiLevelNavigator;

        // game data
        GameObject guiGameData = Make("GameData", null, 3.2f, 3.2f, -7);
        Image(guiGameData, "GameDataBackground");
        GameData gameData = guiGameData.AddComponent<GameData>();
        gameData.movesCount = Text(Make("DataMoves", guiGameData.transform, 4.8f, 6.4f, -7.1f), string.Empty);
        gameData.timeCount = Text(Make("DataTime", guiGameData.transform, 4.8f, 5.6f, -7.1f), string.Empty);
        gameData.fatalitiesCount = Text(Make("DataFatalities", guiGameData.transform, 4.8f, 4.8f, -7.1f), string.Empty);
        gameData.avaliationGrade = Text(Make("DataGrade", guiGameData.transform, 4.8f, 4f, -7.1f), string.Empty);
        gameData.levelReached = Text(Make("DataLevelReached", guiGameData.transform, 4.8f, 3.2f, -7.1f), string.Empty);
        gameData.moveAvarage = Text(Make("DataMoveAverage", guiGameData.transform, 4.8f, 2.4f, -7.1f), string.Empty);
        gameData.timeAvarage = Text(Make("DataTimeAverage", guiGameData.transform, 4.8f, 1.6f, -7.1f), string.Empty);
        gameData.penality = penalty;
        gameData.smudge = Make("DataSmudge", guiGameData.transform, 1.6f, 4f, -7.2f);
        Image(gameData.smudge, "Smudged0");
        GUIGenericButtonClose gameDataClose = Button<GUIGenericButtonClose>("ButtonGameDataClose", guiGameData.transform, 3.2f, 0f, -7.1f, null);
        gameDataClose.guiToDeactivate = guiGameData;
        buttonsImage[17] = gameDataClose.GetComponent<SpriteRenderer>();
        guiGameData.SetActive(false);
        timeField.AddComponent<FieldTime>().guiGameData = guiGameData;

        // game info
        GameObject guiGameInfo = Make("GUIGameInfo", null, 3.2f, 3.2f, -7);
        Image(guiGameInfo, "GameInfo");
        guiGameInfo.AddComponent<GUIGameInfo>();
        Button<GUIGenericButtonClose>("ButtonGameInfoClose", guiGameInfo.transform, 3.2f, 0f, -7.1f, "Close").guiToDeactivate = guiGameInfo;
        guiGameInfo.SetActive(false);
        title.AddComponent<FieldTitlePuzzle>().guiGameInfo = guiGameInfo;

        new GameObject("EasterEgg").AddComponent<EasterEgg>();

        if (levelCreator)
            LevelCreator(gameController, level, board);

        Language language = new GameObject("Language").AddComponent<Language>();
        language.gameButtonsImage = buttonsImage;
        language.gameLabelsImage = new[] { titleLabel, GameObject.Find("LabelLevel").GetComponent<SpriteRenderer>(), GameObject.Find("LabelTime").GetComponent<SpriteRenderer>(), musicLabel };
    }

    // the level creator's buttons, wired as the editor would to the public methods they call
    static void LevelCreator(GameController gameController, Level level, Board board)
    {
        GameObject creator = Make("LevelCreator", null, 8.4f, 3.2f, -3);
        Button<CreatorButtonSeal>("ButtonSeal", creator.transform, 8.4f, 6.4f, -3, "Seal").gameController = gameController;
        Button<CreatorButtonDelete>("ButtonDelete", creator.transform, 8.4f, 4.8f, -3, "Delete").gameController = gameController;
        CreatorButtonReadLevel read = Button<CreatorButtonReadLevel>("ButtonReadLevel", creator.transform, 8.4f, 3.2f, -3, "ReadLevel");
        read.level = level;
        read.levelString = Text(Make("TextLevelString", creator.transform, 3.2f, -3.8f, -3), string.Empty);
        Button<ButtonDeveloperTrich>("ButtonDeveloperTrich", creator.transform, 8.4f, 1.6f, -3, "DeveloperTrich");
        StagesMemory memory = creator.AddComponent<StagesMemory>();
        memory.board = board;
        memory.pieces = level.pieces;
    }

    // ---------- GameTutorial ----------

    static void GameTutorial()
    {
        MainCamera(0, 0);
        AudioController audioController = Audio();
        GameObject tutorialObject = new GameObject("TutorialController");
        TutorialController tutorial = tutorialObject.AddComponent<TutorialController>();
        tutorial.audioController = audioController;
        tutorial.tutText = Text(Make("TutorialText", null, 0, 5f, -1), string.Empty);
        tutorial.piece = Make("TutorialPiece", null, -1.55f, -0.55f, 1);
        Image(tutorial.piece, "PecaReta");
        tutorial.cursor = Make("Cursor", null, -1.55f, -0.55f, -2);
        Image(tutorial.cursor, "Cursor");
        tutorial.oneSec = Make("OneSecond", null, 1.6f, 4f, -1);
        Text(tutorial.oneSec, "-1");
        for (int i = 0; i < 6; i++)
            Image(Make("TutorialBase" + i, null, -1.6f + 1.6f * (i % 3), 1.2f - 1.6f * (i / 3), 2), "Base");
        LanguageButton languageButton = Button<LanguageButton>("LanguageButton", null, 0, -5f, -1, "FlagEnglish");
        languageButton.text = tutorial.tutText;
        languageButton.tutorialController = tutorial;
        GameObject pointer = Make("Pointer", null, 0, 0, -3);
        Image(pointer, "Pointer");
        pointer.AddComponent<Pointer>();
    }

    // ---------- GameEnding ----------

    static void GameEnding()
    {
        MainCamera(3.2f, 3.2f);
        GameObject guiGameMessage = GameMessageObjects(3.2f, 4f);
        Audio();
        GameObject dragon = Make("EndingDragon", null, 3.2f, -1f, 0);
        Image(dragon, "Dragon");
        DancingObject dancing = dragon.AddComponent<DancingObject>();
        dancing.gObject = dragon.transform;
        dancing.leftPosX = 0f;
        dancing.rightPosX = 6.4f;
        dancing.speed = 0.5f;
        dragon.AddComponent<RotationableImage>();
        GameObject close = Button<ButtonGameEndingClose>("ButtonClose", null, 6f, 9f, -9, "Close").gameObject;
        Button<ButtonGameEndingPurchase>("ButtonPurchase", null, 0.4f, 9f, -9, "Purchase");
        EndingController ending = new GameObject("EndingController").AddComponent<EndingController>();
        ending.guiGameMessage = guiGameMessage;
        ending.buttonClose = close;
    }
}
