/*
 * Checks rules at their bounds. The cases are where finalizing ends the game, the last rank and
 * the continue point, the clamped level index, the bonus buttons of chosen levels, and how clicks
 * and the destroy bonus treat each bug. A last test checks that every stored level string is laid
 * and read back unchanged. FinalizeAt builds the state several of them need.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    // level 0 solved, the developer arrows set the level index, then finalize
    static Session FinalizeAt(int level, int fatalities)
    {
        Session s = Session.InMenu("eng", "int\tDZPFatalities\t" + fatalities);
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose");
        s.Do(Session.Level0Solved);
        // Shift+Right adds 5 and Right adds 1, so level 127 takes 25 and 2 presses; the caller
        // owns the returned Session and disposes it.
        for (int i = 0; i < level / 5; i++)
            s.Do("key LeftShift RightArrow");
        for (int i = 0; i < level % 5; i++)
            s.Do("key RightArrow");
        Assert.Equal(level, s.Number("TextFieldLevel"));
        s.Do("click BoardButtonFinalize", "wait 4");
        return s;
    }

    [Theory]
    [InlineData(127, 0, 128)]
    [InlineData(119, 1, 120)]
    [InlineData(128, 0, -1)]
    [InlineData(120, 1, -1)]
    public void FinalizeEndsTheGameAfterTheLastLevelOrPastLevel120WithFatalities(int level, int fatalities, int next)
    {
        using Session s = FinalizeAt(level, fatalities);
        // A negative next means the game ends: finalizing 128 does, and so does 120 with a
        // fatality, while 127 without fatalities and 119 with one still go on.
        if (next < 0)
            Assert.Contains("scene: GameEnding", s.Do("wait 2"));
        else
        {
            Assert.Equal(next, s.Number("TextFieldLevel"));
            Assert.DoesNotContain("scene: GameEnding", s.Do("wait 2"));
        }
    }

    [Fact]
    public void Level121BringsTheLastRankButTheContinuePointStaysBelowIt()
    {
        using Session s = FinalizeAt(120, 0);
        // Finalizing 120 without fatalities reaches 121, the last rank with seven marks; DZPLevel
        // is saved as 0 while DZPLevelReached keeps 121.
        Assert.Equal(121, s.Number("TextFieldLevel"));
        Assert.Contains("text \"WHITE  PRODIGY!\"", s.Show("RankTitle02")[0]);
        Assert.Equal(7, s.Show("RankMark").Length);
        Assert.Equal(0, PlayerPrefs.GetInt("DZPLevel"));
        Assert.Equal(121, PlayerPrefs.GetInt("DZPLevelReached"));
    }

    [Fact]
    public void TheLevelIndexStaysWithinTheLevels()
    {
        using Session s = Session.InMenu();
        // Left at 0 keeps 0; 27 Shift+Right presses would reach 135, but the index stops at 128,
        // and Restart lays level 128 with its start at (0, 6.4).
        s.Do("click ButtonPlay", "wait 0.5", "click ButtonRankClose", "key LeftArrow");
        Assert.Equal(0, s.Number("TextFieldLevel"));
        for (int i = 0; i < 27; i++)
            s.Do("key LeftShift RightArrow");
        Assert.Equal(128, s.Number("TextFieldLevel"));
        s.Do("click BoardButtonRestart", "wait 0.1");
        Assert.Contains("PecaInicio(Clone) (0, 6.4, 1) rot 0", s.Show("PecaInicio")[0]);
    }

    [Theory]
    [InlineData(59, "")]
    [InlineData(62, "1 BonusUnlock,3 BonusUnlock")]
    [InlineData(67, "0 BonusDestroy,1 BonusDestroy,3 BonusDestroy,4 BonusDestroy")]
    [InlineData(126, "2 BonusUnlock")]
    public void EachLevelGetsItsBonusButtons(int level, string buttons)
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t" + level);
        s.Do("click ButtonContinue", "wait 0.5");
        // Each shown button gives the digit after ButtonBonus, its slot, and the last word of its
        // line, its sprite, joined by commas in show order; level 59 shows none.
        string shown = string.Join(",", s.Show("ButtonBonus").Select(l => l[l.IndexOf("ButtonBonus") + 11] + " " + l.Substring(l.LastIndexOf(' ') + 1)));
        Assert.Equal(buttons, shown);
    }

    [Fact]
    public void AClickSwatsAFlyPausesABeetleShoosAFrogAndOnlyTheDestroyBonusKillsThem()
    {
        using Session s = Session.InMenu("eng", "int\tDZPLevel\t58");
        // On level 58 the swatted fly leaves one spot, and the swatted beetle stays put for a
        // second. A click on the frog only closes it, so fatalities stay at 1. B then arms the
        // destroy bonus, which crumbles the frog for the second fatality and returns the cursor to
        // the menu action.
        s.Do("click ButtonContinue", "wait 2");
        Assert.Contains("sound: 09_Swat", s.Do("click Fly(Clone)", "wait 0.1"));
        Assert.Empty(s.Show("Fly(Clone)"));
        Assert.Single(s.Show("Spot(Clone)"));
        Assert.Contains("sound: 09_Swat", s.Do("click Beetle(Clone)", "wait 0.1"));
        string beetle = s.Show("Beetle(Clone)")[0];
        Assert.Equal(beetle, s.Do("wait 1", "show Beetle(Clone)").Split('\n')[1]);
        Assert.Contains("sound: 07_Close", s.Do("click Frog(Clone)", "wait 0.1"));
        Assert.Single(s.Show("Frog(Clone)"));
        Assert.Equal(1, s.Number("TextFatalitiesCount"));
        Assert.Contains("sound: 08_Crumble", s.Do("key B", "click Frog(Clone)", "wait 0.1"));
        Assert.Empty(s.Show("Frog(Clone)"));
        Assert.Equal(2, s.Number("TextFatalitiesCount"));
        Assert.EndsWith("sprite ActionMenu", s.Show("ActionImage")[0]);
    }

    [Fact]
    public void EveryLevelLaidReadsBackAsItsOwnString()
    {
        using Session s = Session.InMenu();
        s.Do("click ButtonDeveloper", "wait 0.5", "click ButtonPlay", "wait 0.5", "click ButtonRankClose");
        // The level strings are read straight from the Level component on the Level object in the
        // creator scene.
        string[] levels = GameObject.Find("Level").GetComponent<Level>().levels;
        for (int level = 0; level < levels.Length; level++)
        {
            // Each laid level's read-out must contain the first 100 characters of its string
            // followed by a newline; Right and then Restart lay the next level.
            Assert.Contains(levels[level].Substring(0, 100) + "\n", s.Do("click ButtonReadLevel"));
            s.Do("key RightArrow", "click BoardButtonRestart", "wait 0.1");
        }
    }
}
