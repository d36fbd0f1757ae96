/*
 * Plays levels through a Session: laying a level from its string, moving and turning pieces,
 * finalizing, running out of time, restarting, ranks, the unlock and destroy bonuses, walking
 * bugs, shaking and the developer keys. Commands go to Do as strings. Results come from three
 * places: the object lines of Show (name, position, rot in degrees, sprite, text, colour), the
 * integers of Number, and the sound, music and scene lines that Do prints. Board positions fall on
 * a grid of 1.6. Session.Level0Solved is a fixed command list that solves level 0, and several
 * tests use it to reach a finalize.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void PlayLaysLevelZeroFromItsString()
    {
        using Session s = Session.InMenu();
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose");
        string[] pieces = s.Show("Peca");
        // Level 0 lays 13 pieces; the asserts pin the start, the end, two straight pieces with
        // their rotation and colour, level 0 in the level field and 19 seconds on the clock.
        Assert.Equal(13, pieces.Length);
        Assert.Contains("PecaInicio(Clone) (3.2, 6.4, 1) rot 180 sprite PecaInicio", pieces);
        Assert.Contains("PecaReta(Clone) (3.2, 4.8, 1) rot 270 sprite PecaReta colour 0.9 0.9 0.7 1", pieces);
        Assert.Contains("PecaReta(Clone) (3.2, 1.6, 1) rot 90 sprite PecaReta colour 0.9 0.9 0.7 1", pieces);
        Assert.Contains("PecaFim(Clone) (3.2, 0, 1) rot 180 sprite PecaFim", pieces);
        Assert.Contains("TextFieldLevel (0.4, 9, -1) rot 0 text \"0\"", s.Show("TextFieldLevel"));
        Assert.Contains("text \"19\"", s.Show("TextFieldTime")[0]);
    }

    [Fact]
    public void DragMovesAnUnsealedPieceClickTurnsItAndSealedPiecesStay()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t1");
        s.Do("click ButtonContinue", "wait 0.5");
        // On level 1 the straight piece is dragged from (1.6, 4.8) to (3.2, 3.2). A drag starting
        // at (3.2, 4.8) leaves the null piece where it was, and a click turns the end piece at
        // (4.8, 3.2).
        s.Do("drag 1.6 4.8 3.2 3.2", "wait 0.5", "drag 3.2 4.8 3.2 1.6", "wait 0.5", "click 4.8 3.2", "wait 0.5");
        string pieces = string.Join("\n", s.Show("Peca"));
        Assert.Contains("PecaReta(Clone) (3.2, 3.2, 1) rot 0", pieces);
        Assert.DoesNotContain("(1.6, 4.8, 1)", pieces);
        Assert.Contains("PecaNula(Clone) (3.2, 4.8, 1) rot 0", pieces);
        Assert.Contains("PecaFim(Clone) (4.8, 3.2, 1) rot 0", pieces);
        // The three actions show as 3 moves, the penalty field as 1 and the clock as 14.
        Assert.Contains("text \"3\"", s.Show("TextMovesCount")[0]);
        Assert.Contains("text \"14\"", s.Show("TextFieldTime")[0]);
        Assert.Contains("text \"1\"", s.Show("Penalty")[0]);
    }

    [Fact]
    public void FinalizeWithAGapGivesTheErrorAndPlayGoesOn()
    {
        using Session s = Session.InMenu();
        // Finalizing the unsolved level 0 shows the connect message; two seconds later level 0 is
        // still laid and the finalize button remains.
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose", "click BoardButtonFinalize", "wait 1");
        Assert.Contains("text \"CONNECT ALL PIECES\"", string.Join("\n", s.Show("MessageLine")));
        s.Do("wait 2");
        Assert.Contains("text \"0\"", s.Show("TextFieldLevel")[0]);
        Assert.Single(s.Show("BoardButtonFinalize"));
    }

    [Fact]
    public void FinalizeOnASolvedLevelSavesAndLaysTheNext()
    {
        using Session s = Session.InMenu();
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose");
        s.Do(Session.Level0Solved);
        // The success sound plays within 1.5 seconds. Two seconds later level 1 is laid and saved
        // as both DZPLevel and DZPLevelReached, with the solution's four moves saved as DZPMoves.
        Assert.Contains("sound: 03_Success", s.Do("click BoardButtonFinalize", "wait 1.5"));
        Assert.Contains("text \"COMPLETED!\"", string.Join("\n", s.Show("MessageLine")));
        s.Do("wait 2");
        Assert.Contains("text \"1\"", s.Show("TextFieldLevel")[0]);
        Assert.Contains("PecaInicio(Clone) (4.8, 4.8, 1) rot 270", s.Show("PecaInicio")[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("DZPLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("DZPLevelReached"));
        Assert.Equal(4, PlayerPrefs.GetInt("DZPMoves"));
    }

    [Fact]
    public void TimeOverShowsTheMessageAndLaysTheLevelAgain()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t1");
        // One drag, then 19 seconds on level 1, runs out the clock; three seconds after the
        // message the level is laid again, with the moved piece back at (1.6, 4.8) and 19 seconds.
        s.Do("click ButtonContinue", "wait 0.5", "drag 1.6 4.8 3.2 3.2", "wait 19");
        Assert.Contains("text \"TIME OVER!\"", string.Join("\n", s.Show("MessageLine")));
        Assert.Contains("sprite GameOver", s.Show("MessageImage")[0]);
        s.Do("wait 3");
        Assert.Contains("PecaReta(Clone) (1.6, 4.8, 1)", s.Show("PecaReta")[0]);
        Assert.Contains("text \"19\"", s.Show("TextFieldTime")[0]);
    }

    [Fact]
    public void RestartLaysTheLevelAgainAndAddsTheTimeSpent()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t1");
        s.Do("click ButtonContinue", "wait 0.5", "drag 1.6 4.8 3.2 3.2", "wait 4");
        // Restart adds the seconds left to the time count: with spent s and left l read just
        // before, the new count is s + l, or one more if a second ticks in between.
        int spent = s.Number("TextTimeCount"), left = s.Number("TextFieldTime");
        Assert.Contains("sound: 04_Restart", s.Do("click BoardButtonRestart", "wait 0.1"));
        Assert.Contains("PecaReta(Clone) (1.6, 4.8, 1)", s.Show("PecaReta")[0]);
        Assert.Contains("text \"19\"", s.Show("TextFieldTime")[0]);
        Assert.InRange(s.Number("TextTimeCount"), spent + left, spent + left + 1);
    }

    [Fact]
    public void ReachingLevelTwentyShowsTheSecondRankAndClosingItResumesPlay()
    {
        using Session s = Session.InMenu();
        // Starting play from level 0 first shows the rank window. After solving, three Shift+Right
        // presses (5 each) and four Right presses (1 each) take the index from 0 to 19.
        s.Do("click ButtonPlay", "wait 0.5");
        Assert.Contains("text \"SMALL DIAPER!\"", s.Show("RankTitle02")[0]);
        s.Do("click ButtonRankClose");
        s.Do(Session.Level0Solved);
        s.Do("key LeftShift RightArrow", "key LeftShift RightArrow", "key LeftShift RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow");
        Assert.Contains("text \"19\"", s.Show("TextFieldLevel")[0]);
        // Finalizing level 19 reaches 20, which opens the second rank with two marks. The clock
        // stays still for two seconds while it is open and runs again after closing.
        s.Do("click BoardButtonFinalize", "wait 3");
        Assert.Contains("text \"GREEN SCOUT!\"", s.Show("RankTitle02")[0]);
        Assert.Contains("sprite Rank1", s.Show("RankImage")[0]);
        Assert.Equal(2, s.Show("RankMark").Length);
        string time = s.Show("TextFieldTime")[0];
        // The last line of the Do output is the show line for the time field.
        Assert.Equal(time, s.Do("wait 2", "show TextFieldTime").Trim().Split('\n').Last());
        s.Do("click ButtonRankClose", "wait 2");
        Assert.NotEqual(time, s.Show("TextFieldTime")[0]);
    }

    [Fact]
    public void UnlockBonusFreesTheSealedStartOfLevelSixty()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t60");
        // Level 60 has the unlock bonus in slot 2. Clicking it turns the cursor into the unlock
        // action, and clicking the sealed start at (0, 3.2) unseals it in place.
        s.Do("click ButtonContinue", "wait 0.5");
        Assert.Contains("sprite BonusUnlock", s.Show("ButtonBonus2")[0]);
        s.Do("click ButtonBonus2");
        Assert.Contains("sprite ActionUnlock", s.Show("ActionImage")[0]);
        Assert.Contains("sound: 11_Unlock", s.Do("click 0 3.2", "wait 0.3"));
        Assert.Equal("PecaInicio(Clone) (0, 3.2, 1) rot 180 sprite PecaInicio", s.Show("PecaInicio")[0]);
        // Pieces are then dragged and turned until the path closes, and finalizing moves on to 61.
        s.Do("drag 3.2 3.2 4.8 3.2", "drag 0 3.2 3.2 3.2", "wait 0.3", "click 3.2 3.2", "wait 0.3", "click 3.2 3.2", "wait 0.3");
        s.Do("click BoardButtonFinalize", "wait 3.5");
        Assert.Contains("text \"61\"", s.Show("TextFieldLevel")[0]);
    }

    [Fact]
    public void DestroyBonusCrumblesTheSealedNullPieceOfLevelSixtyFive()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t65");
        s.Do("click ButtonContinue", "wait 0.5");
        Assert.Contains("sprite BonusDestroy", s.Show("ButtonBonus2")[0]);
        // On level 65 the destroy bonus at (3.2, 3.2) plays the crumble sound and leaves a crumb
        // under Board/Base12. It also removes the null piece there, so a piece can be dragged into
        // the gap and the level finalized to 66.
        Assert.Contains("sound: 08_Crumble", s.Do("click ButtonBonus2", "click 3.2 3.2", "wait 0.3"));
        Assert.Contains("Board/Base12/Crumb(Clone) (3.2, 3.2, 1.9)", s.Show("Crumb(Clone)")[0]);
        Assert.DoesNotContain(s.Show("PecaNula"), l => l.Contains("(3.2, 3.2, 1)"));
        s.Do("drag 4.8 3.2 3.2 3.2", "wait 0.3", "click BoardButtonFinalize", "wait 3.5");
        Assert.Contains("text \"66\"", s.Show("TextFieldLevel")[0]);
    }

    [Fact]
    public void BugsTurnCarryAndSmudgePiecesAndAClickSwatsAFly()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t59");
        s.Do("click ButtonContinue", "wait 0.5");
        string[] before = s.Show("Peca");
        // Place cuts the position part of a show line, from " (" up to but not including ")"; Turn
        // cuts " rot N" up to " sprite ".
        string Place(string line) => line.Substring(line.IndexOf(" ("), line.IndexOf(')', line.IndexOf(" (")) - line.IndexOf(" ("));
        string Turn(string line) => line.Substring(line.IndexOf(" rot "), line.IndexOf(" sprite ") - line.IndexOf(" rot "));
        bool turned = false, carried = false, smudged = false;
        // Eight Up presses change the level time; the developer-key test shows Up raising the
        // clock.
        s.Do("key UpArrow", "key UpArrow", "key UpArrow", "key UpArrow", "key UpArrow", "key UpArrow", "key UpArrow", "key UpArrow");
        // Polls once a second for up to 60 seconds. It stops early once all three have been seen:
        // a piece turned in place, a piece standing where none stood before, and a smudge left
        // behind.
        for (int i = 0; i < 60 && !(turned && carried && smudged); i++)
        {
            string[] after = s.Show("Peca");
            turned |= after.Any(a => before.Any(b => Place(b) == Place(a) && Turn(b) != Turn(a)));
            carried |= after.Any(a => !before.Any(b => Place(b) == Place(a)));
            smudged |= s.Show("Smudged(Clone)").Length > 0;
            s.Do("wait 1");
        }
        Assert.True(turned && carried && smudged, $"turned {turned}, carried {carried}, smudged {smudged}");

        // Clicking the fly plays the swat sound, removes it and counts one fatality.
        Assert.Contains("sound: 09_Swat", s.Do("click Fly(Clone)"));
        Assert.Empty(s.Show("Fly(Clone)"));
        Assert.Contains("text \"1\"", s.Show("TextFatalitiesCount")[0]);
    }

    [Fact]
    public void ShakeBringsABugAndBonusSecondsOrWithGameDataOpenStrikesOffAFatality()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t30", "int\tDZPFatalities\t2");
        // Three Home presses on level 30 count as a shake: exactly one bug appears, the penalty
        // shows 10, and five seconds later the clock reads 29.
        s.Do("click ButtonContinue", "wait 0.5", "key Home", "key Home", "key Home");
        Assert.Single(s.Show("(Clone)"), l => l.Contains("Beetle") || l.Contains("Fly") || l.Contains("Frog"));
        Assert.Contains("text \"10\"", s.Show("Penalty")[0]);
        s.Do("wait 5");
        Assert.Contains("text \"29\"", s.Show("TextFieldTime")[0]);

        // The same shake with the game data panel open instead lowers fatalities from 2 to 1 in
        // both the panel and PlayerPrefs, and the saved DZPLevel then reads 29.
        s.Do("wait 1", "click BoardButtonAction", "click TextFieldTime", "key Home", "key Home", "key Home", "wait 0.5");
        Assert.Contains("text \"1\"", s.Show("DataFatalities")[0]);
        Assert.Equal(29, PlayerPrefs.GetInt("DZPLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("DZPFatalities"));
    }

    [Fact]
    public void F12EndsTheGameAndAfterTheCreditsTheUnsolvedTrackJoinsTheMusic()
    {
        using Session s = Session.InMenu();
        // F12 ends the game at once. The ending scene has no close button, so Escape and 300
        // seconds do not leave it; it returns to Game by itself within the next 20 seconds and
        // saves DZPOWasWatched 1.
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose", "key F12", "wait 1");
        Assert.Contains("text \"! ENDED !\"", string.Join("\n", s.Show("MessageLine")));
        string ending = s.Do("wait 3");
        Assert.Contains("scene: GameEnding", ending);
        Assert.Contains("music: 00_Ending", ending);
        Assert.Empty(s.Show("ButtonClose"));
        Assert.DoesNotContain("scene: Game\n", s.Do("key Escape", "wait 300"));
        Assert.Contains("scene: Game\n", s.Do("wait 20"));
        Assert.Equal(1, PlayerPrefs.GetInt("DZPOWasWatched"));
        // Back in a game the music list has a third track, and Prior from the playing track
        // selects 99_Unsolved.
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose", "click BoardButtonAction");
        Assert.Contains("text \"Tracks: 1 2 3\"", s.Show("TextMusicList")[0]);
        Assert.Contains("music: 99_Unsolved", s.Do("click ButtonMusicPrior"));
    }

    [Fact]
    public void DeveloperKeysChangeTheLevelTimeBonusBugsAndCheckTheConnections()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t40");
        // Return in the menu lays no pieces; the remaining keys are pressed after continuing level
        // 40.
        s.Do("key Return", "wait 3");
        Assert.Empty(s.Show("Peca"));
        s.Do("click ButtonContinue", "wait 0.5");
        int time = s.Number("TextFieldTime");
        // Up, Up, Down raise the clock by 14 to 15 seconds.
        s.Do("key UpArrow", "key UpArrow", "key DownArrow");
        Assert.InRange(s.Number("TextFieldTime"), time + 14, time + 15);
        // U and B switch the cursor to the unlock and destroy actions, and two O presses change
        // the rotation part of the fly's line.
        s.Do("key U");
        Assert.EndsWith("sprite ActionUnlock", s.Show("ActionImage")[0]);
        s.Do("key B");
        Assert.EndsWith("sprite ActionDestroy", s.Show("ActionImage")[0]);
        string fly = s.Show("Fly(Clone)")[0];
        s.Do("key O", "key O");
        Assert.NotEqual(fly.Substring(fly.IndexOf(" rot ")), s.Show("Fly(Clone)")[0].Substring(fly.IndexOf(" rot ")));
        // Return in play checks the connections, and the unsolved board gives the error sound;
        // Shift+Right and Left then move the index 40 + 5 - 1 = 44.
        Assert.Contains("sound: 02_Error", s.Do("key Return", "wait 1"));
        s.Do("key LeftShift RightArrow", "key LeftArrow");
        Assert.Equal(44, s.Number("TextFieldLevel"));
    }

    [Fact]
    public void ScenesPlayTheirTracksAndActionsTheirSounds()
    {
        using Session s = new Session("string\tDZPLanguage\teng");
        string start = s.Do("wait 8");
        Assert.Contains("music: 01_Menu_0208", start);
        // Alpha0 plays some numbered sound; only the pattern is checked.
        Assert.Matches("sound: \\d\\d_", s.Do("key Alpha0"));
        Assert.Contains("music: 00_Puzzle", s.Do("click ButtonPlay"));
        // After the rank window closes, 90 seconds of play move the music from 00_Puzzle to
        // 01_Dragon.
        Assert.Contains("music: 01_Dragon", s.Do("click ButtonRankClose", "wait 90"));
    }
}
