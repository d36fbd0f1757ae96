/*
 * Checks the game's first start: the splash shows first, then the language buttons appear without
 * the menu. Choosing Portuguese shows the translated menu, and the choice survives a restart on
 * the same prefs file. Each test makes a new Session, so it starts with no saved language.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashFadesThenGameAsksForALanguage()
    {
        using Session s = new Session();
        Assert.Contains("sprite SplashScreen", s.Do("wait 1", "show Splash"));
        // Together with the earlier wait of 1, this reaches eight seconds, the same point the next
        // test waits for.
        string shown = s.Do("wait 7", "show");
        Assert.Contains("scene: Game", shown);
        Assert.Contains("GUILanguage/ButtonEnglish", shown);
        Assert.DoesNotContain("ButtonPlay", shown);
    }

    [Fact]
    public void ChoosingALanguageShowsTheMenuAndIsKeptForTheNextStart()
    {
        using Session s = new Session();
        s.Do("wait 8", "click ButtonPortuguese", "wait 1");
        string shown = s.Do("show");
        Assert.Contains("text \"BEM VINDO\"", shown);
        Assert.Contains("sprite Welcome", shown);
        Assert.Contains("ButtonPlay (3.2, 6.4, -6) rot 0 sprite 00_Play_prt", shown);
        Assert.Contains("ButtonContinue (3.2, 4.8, -6) rot 0 sprite 15_ContinueEmpty_prt", shown);
        Assert.Contains("LabelMoves (0.4, -2.3, -1.1) rot 0 text \"toques:\"", shown);

        // The Player reloads from the same prefs file, so the saved language should skip the
        // language buttons.
        s.Restart();
        shown = s.Do("wait 8", "show");
        Assert.Contains("sprite 00_Play_prt", shown);
        Assert.DoesNotContain("ButtonEnglish", shown);
    }
}
