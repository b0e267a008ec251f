/*
 * Runs the main menu and custom-night scenes with chosen saved values. It checks cursor movement,
 * locked entries, what each entry saves, which scene follows, the clamping of saved nights and
 * custom levels, the reset on Q and W, and the star count. The cursor index for New Game,
 * Continue, 6th Night and Custom Night runs from 1 to 4, as traced in the first test.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void ArrowsMoveTheCursorAndALockedEntrySendsItBack()
    {
        Start("MainMenu", ("wichNight", 3), ("sixNight", 1));
        var menu = Get<MenuNavigation>();
        // From New Game at 1, the first DownArrow reaches Continue at 2 and the second reaches 6th
        // Night at 3. The third tries the locked Custom Night at 4 and falls back to 3, so two
        // UpArrows then reach New Game at 1.
        Do("press DownArrow");
        Assert.Equal(">>Continue <b>3</b>", menu.ContinueText.text);
        Do("press DownArrow");
        Assert.Equal(">>6th Night", menu.SixNightText.text);
        Assert.Equal("  Continue", menu.ContinueText.text);
        Do("press DownArrow");
        Assert.Equal(3, menu.cursorPos);
        Assert.Equal(menu.unAvailable, menu.CustomNightText.color);
        Do("press UpArrow", "press UpArrow");
        Assert.Equal(">>New Game", menu.NewGameText.text);
    }

    [Fact]
    public void ALocked6thNightSendsTheCursorBackToContinue()
    {
        Start("MainMenu", ("wichNight", 5));
        var menu = Get<MenuNavigation>();
        // The second DownArrow tries the locked 6th Night at 3 and falls back to Continue at 2, so
        // A continues night 5.
        Do("press DownArrow", "press DownArrow", "press A");
        Assert.Equal(2, menu.cursorPos);
        Assert.Equal(menu.unAvailable, menu.SixNightText.color);
        Assert.Equal("showNight", Host.Scene);
        Assert.Equal(5, PlayerPrefs.GetFloat("wichNight"));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(7, 5)]
    public void TheSavedNightIsKeptWithinOneToFive(float saved, float kept)
    {
        Start("MainMenu", ("wichNight", saved));
        Do("press DownArrow");
        Assert.Equal($">>Continue <b>{kept}</b>", Get<MenuNavigation>().ContinueText.text);
        Assert.Equal(kept, PlayerPrefs.GetFloat("wichNight"));
    }

    [Fact]
    public void NewGameSavesNightOneAndShowsTheNewspaperThenTheNight()
    {
        Start("MainMenu", ("wichNight", 4));
        Do("press A");
        Assert.Equal("newsPaper", Host.Scene);
        Assert.Equal(1, PlayerPrefs.GetFloat("wichNight"));
        // The newspaper is still up at 9.9 seconds and gone by 10.1. The night screen then shows
        // for about 5 seconds before the game starts.
        Do("wait 9.9");
        Assert.Equal("newsPaper", Host.Scene);
        Do("wait 0.2");
        Assert.Equal("Night 1", Get<waitSceneScript>().nightText.text);
        Do("wait 4.9");
        Assert.Equal("showNight", Host.Scene);
        Do("wait 0.2");
        Assert.Equal("game", Host.Scene);
    }

    [Theory]
    [InlineData(1, "newsPaper")]
    [InlineData(3, "showNight")]
    public void ContinueShowsTheNewspaperOnlyOnNightOne(float night, string next)
    {
        Start("MainMenu", ("wichNight", night));
        Do("press DownArrow", "press A");
        Assert.Equal(next, Host.Scene);
        Do("wait 0.1");
        // On night 1 the newspaper comes first, so nightText is still unset after 0.1 seconds.
        Assert.Equal(night == 1 ? null : "Night 3", Get<waitSceneScript>().nightText.text);
    }

    [Theory]
    [InlineData(5)]
    [InlineData(1)]
    public void The6thNightOnceUnlockedSavesNightSixAndStartsIt(float saved)
    {
        Start("MainMenu", ("wichNight", saved), ("sixNight", 1));
        // Whatever night was saved, starting the unlocked 6th Night saves 6.
        Do("press DownArrow", "press DownArrow", "press A", "wait 0.1");
        Assert.Equal(6, PlayerPrefs.GetFloat("wichNight"));
        Assert.Equal("Night 6", Get<waitSceneScript>().nightText.text);
    }

    [Theory]
    [InlineData(5)]
    [InlineData(1)]
    public void CustomNightSetsTheLevelsAndStartsNightSevenWithThem(float saved)
    {
        Start("MainMenu", ("wichNight", saved), ("sixNight", 1), ("customNight", 1));
        Do("press DownArrow", "press DownArrow", "press DownArrow", "press A");
        Assert.Equal("customNight", Host.Scene);
        // Two adds give Bonnie 2, an add then a min leave Foxy at 0, and one add gives Chica 1.
        // The waits give the scene frames to show the new values.
        Do("wait 0.1", "click addBonnie", "click addBonnie", "click addFoxy", "click minFoxy", "click addChica", "wait 0.1");
        var custom = Get<customNightSelect>();
        Assert.Equal("2", custom.bonnieAmountText[0].text);
        Assert.Equal("1", custom.chicaAmountText[0].text);
        Assert.Equal("0", custom.foxyAmountText[0].text);
        // 5.1 seconds after A, the game has loaded on night 7 with these levels.
        Do("press A", "wait 5.1");
        Assert.Equal("game", Host.Scene);
        Do("wait 0.1");
        var ai = Get<AnimatronicAi>();
        Assert.Equal(7, ai.wichNight);
        Assert.Equal((2f, 1f, 0f), (ai.bonnieDifficulty, ai.chicaDifficulty, ai.foxyDifficulty));
    }

    [Fact]
    public void CustomLevelsAreKeptWithinZeroToTwentyAndBSavesThem()
    {
        Start("customNight", ("freddyDif", 20));
        // 22 adds overshoot the top of 20. Each wait of 0.02 seconds is one frame, since 0.02 × 60
        // = 1.2 rounds to 1.
        for (int i = 0; i < 22; i++)
        {
            Do("click addBonnie", "wait 0.02");
        }
        // minChica from 0 and addFreddy from the saved 20 both stay at their bound.
        Do("click minChica", "click addFreddy", "wait 0.1");
        var custom = Get<customNightSelect>();
        Assert.Equal(("20", "0", "20"), (custom.bonnieAmountText[0].text, custom.chicaAmountText[0].text, custom.freddyAmountText[0].text));
        Do("press B");
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal((20f, 0f, 20f), (PlayerPrefs.GetFloat("bonnieDif"), PlayerPrefs.GetFloat("chicaDif"), PlayerPrefs.GetFloat("freddyDif")));
    }

    [Fact]
    public void TheGoldenLevelsPlayTheScareAndReturnToTheMenu()
    {
        // The levels 1, 9, 8 and 7 for Bonnie, Chica, Freddy and Foxy lead to the golden screen
        // instead of a night.
        Start("customNight", ("bonnieDif", 1), ("chicaDif", 9), ("freddyDif", 8), ("foxyDif", 7));
        var custom = Get<customNightSelect>();
        Do("press A");
        Assert.True(custom.goldenImage.activeSelf);
        Assert.False(custom.toDisable[0].activeSelf);
        Assert.True(Saw("goldenScream plays"));
        // The golden screen lasts about 8 seconds before the menu returns.
        Do("wait 7.9");
        Assert.Equal("customNight", Host.Scene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Host.Scene);
    }

    [Fact]
    public void HoldingQAndWClearsTheProgressAndReloadsTheMenu()
    {
        Start("MainMenu", ("wichNight", 5), ("sixNight", 1), ("customNight", 1));
        // Both keys are held together for 0.05 seconds, which is 3 frames, before they are
        // released.
        Do("hold Q", "hold W", "wait 0.05", "release Q", "release W");
        Assert.True(Saw("log: cleared all data!"));
        Do("wait 0.05");
        Assert.Equal((1f, 0f, 0f, 0f), (PlayerPrefs.GetFloat("wichNight"), PlayerPrefs.GetFloat("sixNight"),
            PlayerPrefs.GetFloat("customNight"), PlayerPrefs.GetFloat("starAmount")));
        // The reset leaves 0 stars, so the first star is hidden after the menu reloads.
        Assert.False(Get<stars>().star1.activeSelf);
    }

    [Theory]
    [InlineData(4, 0, 0, 0)]
    [InlineData(5, 0, 0, 1)]
    [InlineData(5, 1, 0, 2)]
    [InlineData(5, 1, 1, 3)]
    public void StarsFollowTheProgress(float night, float six, float custom, float expected)
    {
        Start("MainMenu", ("wichNight", night), ("sixNight", six), ("customNight", custom));
        var starScript = Get<stars>();
        Assert.Equal(expected, PlayerPrefs.GetFloat("starAmount"));
        Assert.Equal((expected >= 1, expected >= 2, expected >= 3),
            (starScript.star1.activeSelf, starScript.star2.activeSelf, starScript.star3.activeSelf));
    }
}
