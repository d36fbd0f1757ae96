/*
 * Drives the menus, settings and pause screens through a Session by sending clicks, key presses
 * and waits as command strings to Do. Each test then checks three things: the object lines that
 * Show returns, the sound, music and scene lines that Do prints, and the values left in
 * PlayerPrefs. Each test opens its own Session with InMenu, sometimes seeded with a language and
 * preference entries written as type, key and value split by tabs, and disposes it at the end.
 * Restart partway through a test checks that a saved setting is read back at the next start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LanguageChangedInTheSettingsIsShownAndKept()
    {
        using Session s = Session.InMenu();
        // Choosing Japanese should switch texts and sprites at once; the one-second wait gives the
        // welcome message time to show before it is read.
        s.Do("click ButtonConfig", "click ButtonLanguage", "click ButtonJapanese", "wait 1");
        Assert.Contains("text \"YŌKOSO!\"", string.Join("\n", s.Show("MessageLine")));
        Assert.Contains("text \"ido:\"", s.Show("LabelMoves")[0]);
        Assert.Contains("sprite 00_Play_jpn", s.Show("ButtonPlay")[0]);
        // After Restart and eight seconds back at the menu, the Japanese sprite and the
        // DZPLanguage entry show that the choice was saved, not only applied.
        s.Restart();
        s.Do("wait 8");
        Assert.Contains("sprite 01_Config_jpn", s.Show("ButtonConfig")[0]);
        Assert.Equal("jpn", PlayerPrefs.GetString("DZPLanguage"));
    }

    [Fact]
    public void ContinueShowsTheSavedLevel()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t7");
        Assert.Contains("sprite 14_ContinueLevel_eng", s.Show("ButtonContinue")[0]);
        Assert.Contains("text \"7\"", s.Show("TextGameContinue")[0]);
        s.Do("click ButtonContinue", "wait 0.5");
        Assert.Contains("text \"7\"", s.Show("TextFieldLevel")[0]);
    }

    [Fact]
    public void PauseStopsTheClockAndItsLevelButtonsStayWithinTheSavedLevels()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t3");
        s.Do("click ButtonContinue", "wait 0.5", "click BoardButtonAction");
        // The clock is read while paused and must not move over three seconds of waiting.
        int left = s.Number("TextFieldTime");
        s.Do("wait 3");
        Assert.Equal(left, s.Number("TextFieldTime"));
        // Next from the saved level 3 plays the button sound but leaves the level at 3.
        Assert.Contains("sound: 01_Button", s.Do("click ButtonLevelNext"));
        Assert.Equal(3, s.Number("TextFieldLevel"));
        // Two steps back and one forward go 3, 2, 1, then 2, and continuing lays level 2 with a
        // fresh 19 seconds.
        s.Do("click ButtonLevelPrior", "click ButtonLevelPrior", "click ButtonLevelNext");
        Assert.Equal(2, s.Number("TextFieldLevel"));
        s.Do("click ButtonDuringGameContinue", "wait 0.1");
        Assert.Contains("PecaReta(Clone) (3.2, 4.8, 1) rot 270 sprite PecaReta", s.Show("PecaReta"));
        Assert.Equal(19, s.Number("TextFieldTime"));

        s.Do("key Escape");
        // The music button is toggled off, then on; the second click names the track that starts.
        s.Do("click ButtonMusicToggleDuringGame");
        Assert.Contains("sprite 04_MusicOff_eng", s.Show("ButtonMusicToggleDuringGame")[0]);
        Assert.Contains("music: 00_Puzzle", s.Do("click ButtonMusicToggleDuringGame"));
        Assert.Contains("text \"Tracks: 1 2\"", s.Show("TextMusicList")[0]);
        Assert.Contains("music: 01_Dragon", s.Do("click ButtonMusicForward"));
        Assert.Contains("text \"01_Dragon\"", s.Show("TextMusicName")[0]);
        // Escape resumes play, so one second later the clock has gone from 19 to 18.
        s.Do("key Escape", "wait 1");
        Assert.Equal(18, s.Number("TextFieldTime"));
        s.Do("click BoardButtonAction");
        // Leaving for the start screen restarts the menu music and clears every piece from the
        // board.
        Assert.Contains("music: 01_Menu_0208", s.Do("click ButtonStartScreen"));
        Assert.Single(s.Show("ButtonPlay"));
        Assert.Empty(s.Show("Peca"));
    }

    [Fact]
    public void PausedAndContinuedWithEscapeLaysTheLevelChosenAsTheButtonsDo()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t5", "int\tDZPLevelReached\t5");
        s.Do("click ButtonContinue", "wait 0.5", "key Escape");
        for (int i = 0; i < 5; i++)
            s.Do("click ButtonLevelPrior");
        s.Do("key Escape", "wait 0.1");
        Assert.Contains("PecaFim(Clone) (3.2, 0, 1) rot 180 sprite PecaFim", s.Show("PecaFim"));
    }

    [Fact]
    public void NavigatorOpensLevelsUpToTheSavedOneAndLaysTheChosenLevel()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t23");
        // With DZPLevel 23 the navigator shows the group holding 23 and not level 19; 23 is drawn
        // black and 24 in another colour.
        s.Do("click ButtonContinue", "wait 0.5", "click BoardButtonAction", "click TextFieldLevel");
        string[] levels = s.Show("TextLevel");
        Assert.Contains(levels, l => l.Contains("ButtonLevel23/") && l.EndsWith("text \"23\" colour 0 0 0 1"));
        Assert.Contains(levels, l => l.Contains("ButtonLevel24/") && l.EndsWith("colour 0.6 0.73 0.35 1"));
        Assert.DoesNotContain(levels, l => l.Contains("ButtonLevel19/"));
        // Level 24 is past the saved level, so clicking it leaves the navigator open.
        s.Do("click ButtonLevel24");
        Assert.Single(s.Show("ButtonLevel24"));
        s.Do("click ButtonGraduate");
        Assert.Contains("sprite Rank1", s.Show("GraduateImage")[0]);
        // Two group steps back reach the group with level 0. Level 5 is open, so clicking it
        // closes the navigator, plays the restart sound and lays level 5.
        s.Do("click ButtonLevelGroupPrior", "click ButtonLevelGroupPrior");
        Assert.Single(s.Show("ButtonLevel0"));
        Assert.Contains("sound: 04_Restart", s.Do("click ButtonLevel5", "wait 0.1"));
        Assert.Empty(s.Show("ButtonLevel5"));
        Assert.Equal(5, s.Number("TextFieldLevel"));
        Assert.Contains("PecaFim(Clone) (3.2, 3.2, 1) rot 0 sprite PecaFim", s.Show("PecaFim"));
    }

    [Fact]
    public void GameDataShowsTheSavedCountersAndAverages()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t3", "int\tDZPLevelReached\t3", "int\tDZPMoves\t40", "int\tDZPTime\t100", "int\tDZPFatalities\t2", "int\tDZPEasterEgg\t1");
        // Clicking the time field while paused opens the game data panel.
        s.Do("click ButtonContinue", "wait 0.5", "click BoardButtonAction", "click TextFieldTime");
        Assert.Equal(40, s.Number("DataMoves"));
        Assert.Equal(2, s.Number("DataFatalities"));
        Assert.Equal(3, s.Number("DataLevelReached"));
        // Averages divide by one more than the level reached: 40 moves / (3 + 1) = 10, and 100
        // seconds / 4 = 25, with room up to 26.
        Assert.Equal(10, s.Number("DataMoveAverage"));
        Assert.InRange(s.Number("DataTimeAverage"), 25, 26);
        // With DZPEasterEgg saved as 1 the panel shows exactly one DataSmudge.
        Assert.Single(s.Show("DataSmudge"));
        s.Do("click ButtonGameDataClose");
        Assert.Empty(s.Show("DataMoves"));
    }

    [Fact]
    public void GameDataAveragesDivideByTheLevelReachedInThisRun()
    {
        using Session s = Session.InMenu("eng", "int\tDZPMoves\t100");
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose");
        s.Do(Session.Level0Solved);
        // Six seconds cover the success message and the laying of level 1 before pausing.
        s.Do("click BoardButtonFinalize", "wait 6", "click BoardButtonAction", "click TextFieldTime");
        Assert.Equal(1, s.Number("DataLevelReached"));
        Assert.Equal(52, s.Number("DataMoveAverage"));
    }

    [Fact]
    public void TitleFieldOpensTheGameInfoWhilePaused()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t3");
        // The title field does nothing during play; only after pausing does it open the info
        // panel.
        s.Do("click ButtonContinue", "wait 0.5", "click TitleGameField");
        Assert.Empty(s.Show("GUIGameInfo"));
        s.Do("click BoardButtonAction", "click TitleGameField");
        Assert.Contains("sprite GameInfo", s.Show("GUIGameInfo")[0]);
        s.Do("click ButtonGameInfoClose");
        Assert.Empty(s.Show("GUIGameInfo"));
    }

    [Fact]
    public void SettingsClearTheContinueAndAdjustTheScreenWithinItsBounds()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t9", "int\tDZPMoves\t40", "int\tDZPFatalities\t2");
        // Clearing the continue point zeroes the shown move and fatality counters and the saved
        // DZPLevel.
        s.Do("click ButtonConfig", "click ButtonClearContinue", "wait 1");
        Assert.Contains("text \"CLEANED!\"", string.Join("\n", s.Show("MessageLine")));
        Assert.Equal(0, s.Number("TextMovesCount"));
        Assert.Equal(0, s.Number("TextFatalitiesCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("DZPLevel"));

        // Reads the camera size from the first line of the show camera output, skipping its first
        // seven characters. It parses with the invariant culture so a dot is the decimal mark.
        float Size() => float.Parse(s.Do("show camera").Split('\n')[0].Substring(7), System.Globalization.CultureInfo.InvariantCulture);
        s.Do("click ButtonScreenAdjust");
        // Eight Plus clicks bring the size to about 6, and twenty-five Minus clicks, more than
        // enough to pass the top, still leave it between 7.9 and 8.
        for (int i = 0; i < 8; i++)
            s.Do("click ButtonScreenPlus");
        Assert.InRange(Size(), 6f, 6.1f);
        for (int i = 0; i < 25; i++)
            s.Do("click ButtonScreenMinus");
        Assert.InRange(Size(), 7.9f, 8f);
        // After 2.5 idle seconds the adjust controls close and the size is saved as
        // DZPOGraphicSize, equal to two decimals.
        s.Do("wait 2.5");
        Assert.Empty(s.Show("ButtonScreenMinus"));
        Assert.Equal(Size(), PlayerPrefs.GetFloat("DZPOGraphicSize"), 2);

        // Turning music off saves DZMayPlay 0, after which Escape back to the menu plays no sound;
        // the cleared continue now shows the empty sprite.
        s.Do("click ButtonMusicToggle");
        Assert.Equal(0, PlayerPrefs.GetInt("DZMayPlay"));
        Assert.DoesNotContain("sound:", s.Do("key Escape"));
        Assert.Contains("sprite 15_ContinueEmpty_eng", s.Show("ButtonContinue")[0]);
        // After a restart and eight seconds, the saved camera size is the one in use.
        s.Restart();
        s.Do("wait 8");
        Assert.Equal(PlayerPrefs.GetFloat("DZPOGraphicSize"), Size(), 2);
    }

    [Fact]
    public void CreditsPlayTheEndingWithItsCloseButtonBackToGame()
    {
        using Session s = Session.InMenu();
        // Credits open the ending scene with its close button, which returns to Game without
        // saving DZPOWasWatched as 1, unlike the F12 ending in PlayTests.
        Assert.Contains("scene: GameEnding", s.Do("click ButtonCredits", "wait 1"));
        Assert.Contains("text \"FiNISHED ALL!\"", string.Join("\n", s.Show("MessageLine")));
        Assert.Contains("scene: Game\n", s.Do("click ButtonClose"));
        Assert.Equal(0, PlayerPrefs.GetInt("DZPOWasWatched"));
    }

    [Fact]
    public void TutorialShowsTheCursorThenGoesBackAndEscapeLeavesAtOnce()
    {
        using Session s = Session.InMenu();
        // Six seconds into the tutorial the cursor piece sits at (1.6, 1.15); fifteen more seconds
        // end it on its own, while Escape one second into a second run leaves at once.
        string tutorial = s.Do("click ButtonTutorial", "wait 6");
        Assert.Contains("scene: GameTutorial", tutorial);
        Assert.Contains("music: 00_Tutorial_0220", tutorial);
        Assert.Contains("TutorialPiece (1.6, 1.15, 1)", s.Show("TutorialPiece")[0]);
        Assert.Contains("scene: Game\n", s.Do("wait 15"));
        s.Do("click ButtonTutorial", "wait 1");
        Assert.Contains("scene: Game\n", s.Do("key Escape"));
    }

    [Fact]
    public void LevelPriorAtZeroIsTheEasterEggAndItsFrogSkipsTwoLevels()
    {
        using Session s = Session.InMenu();
        // Prior at level 0 shows DZ in the level field and saves DZPEasterEgg 1; three seconds
        // later a frog can be clicked, and it moves the level from 0 to 2.
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose", "click BoardButtonAction", "click ButtonLevelPrior");
        Assert.Equal("TextFieldLevel (0.4, 9, -1) rot 0 text \"DZ\"", s.Show("TextFieldLevel")[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("DZPEasterEgg"));
        s.Do("wait 3", "click Frog(Clone)");
        Assert.Equal(2, s.Number("TextFieldLevel"));
    }

    [Fact]
    public void TheEasterEggFoundBeforeIsReadBackAtTheNextStart()
    {
        using Session s = Session.InMenu("eng", "int\tDZPEasterEgg\t1", "int\tDZPLevel\t51", "int\tDZPLevelReached\t51");
        // With the saved DZPEasterEgg, a frog appears on the continued level 51, and clicking it
        // gives 53.
        s.Do("click ButtonContinue", "wait 3", "click BoardButtonAction", "click Frog(Clone)");
        Assert.Equal(53, s.Number("TextFieldLevel"));
    }

    [Fact]
    public void LevelCreatorSealsOnlyWhenNotPlayingDeletesAndReadsTheBoard()
    {
        using Session s = Session.InMenu();
        Assert.Contains("scene: GameLevelCreator", s.Do("click ButtonDeveloper", "wait 0.5"));
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose");
        // Sealing a piece during play prints the error line. After pausing, the same seal goes
        // through, and the piece at (3.2, 3.2) is deleted before the board is read.
        Assert.Contains("Erro: Nao se pode selar uma peça durante o play.", s.Do("click 3.2 4.8", "click ButtonSeal"));
        s.Do("click BoardButtonAction", "click 3.2 4.8", "click ButtonSeal", "click 3.2 3.2", "click ButtonDelete", "wait 0.1");
        string read = s.Do("click ButtonReadLevel");
        // The read-out is the level string of the changed board, matched character for character.
        Assert.Contains("02w102e100w002e102s1--------03s0------------------------------------03n1--------02w102s101w002w102w1", read);
        // The Trich button sets both the saved level and the level reached to 120.
        s.Do("click ButtonDeveloperTrich");
        Assert.Equal(120, PlayerPrefs.GetInt("DZPLevel"));
        Assert.Equal(120, PlayerPrefs.GetInt("DZPLevelReached"));
    }

    [Fact]
    public void QuitEndsThePlayerAndSavesTheMovesPlayed()
    {
        using Session s = Session.InMenu("eng", "int\tDZPMoves\t10");
        // Continuing level 0 with 10 saved moves, one click turns the start piece at (3.2, 6.4).
        // After Escape, the start screen and Quit, the session has stopped and 11 moves are saved.
        s.Do("click ButtonContinue", "wait 1", "click ButtonRankClose", "click 3.2 6.4", "wait 0.3", "key Escape", "click ButtonStartScreen", "click ButtonQuit");
        Assert.False(s.Running);
        Assert.Equal(11, PlayerPrefs.GetInt("DZPMoves"));
    }
}
