/*
 * Plays the game and the scenes around it with chosen saved nights. It checks the clock and the
 * rise in difficulty, what the end of a night saves and where it leads, the power drain and the
 * power-out sequence, the music box roll, the phone call, pausing, and the path from jumpscare to
 * dead to menu. Timings are checked from both sides, with waits just short of and just past the
 * expected moment.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class NightTests
{
    [Fact]
    public void TheClockRunsAnHourEach85SecondsRaisesTheDifficultyAndEndsAt6()
    {
        Start("game", ("wichNight", 1));
        var time = Get<timeScript>();
        var ai = Get<AnimatronicAi>();
        Assert.Equal(("12 AM", "Night 1"), (time.hourText.text, time.wichNightText.text));
        // An hour takes 85 seconds, so 85 + 85 + 170 + 170 = 510 seconds covers six hours and
        // reaches the end of the night.
        Do("wait 85");
        Assert.Equal("1 AM", time.hourText.text);
        Do("wait 85");
        Assert.Equal("2 AM", time.hourText.text);
        // On night 1, by 2 AM only Bonnie's level has risen, to 1. By 4 AM Bonnie is at 3 and
        // Chica and Foxy are at 2.
        Assert.Equal((1f, 0f, 0f), (ai.bonnieDifficulty, ai.chicaDifficulty, ai.foxyDifficulty));
        Do("wait 170");
        Assert.Equal("4 AM", time.hourText.text);
        Assert.Equal((3f, 2f, 2f), (ai.bonnieDifficulty, ai.chicaDifficulty, ai.foxyDifficulty));
        Do("wait 170");
        Assert.Equal("nightEnd", Host.Scene);
    }

    [Fact]
    public void EndingNightFiveSavesNightSixUnlocksItAndShowsEndingZero()
    {
        Start("nightEnd", ("wichNight", 5));
        // The next night and the 6th Night unlock are saved as the scene starts, before any wait.
        Assert.Equal((6f, 1f), (PlayerPrefs.GetFloat("wichNight"), PlayerPrefs.GetFloat("sixNight")));
        Do("wait 10.1");
        Assert.Equal("gameEnd", Host.Scene);
        Do("wait 0.1");
        Assert.Equal("endingScreens[0]", Get<selectEnding>().endingScreen.sprite.name);
        // The ending screen stays for about 60 seconds more after the 0.1 seconds above.
        Do("wait 59.8");
        Assert.Equal("gameEnd", Host.Scene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Host.Scene);
    }

    [Theory]
    [InlineData(3, 4, 0, "showNight")]
    [InlineData(6, 7, 1, "gameEnd")]
    [InlineData(7, 7, 1, "gameEnd")]
    public void TheEndOfANightSavesTheNextAndGoesOn(float night, float saved, float customUnlocked, string next)
    {
        Start("nightEnd", ("wichNight", night));
        Assert.Equal((saved, 0f, customUnlocked), (PlayerPrefs.GetFloat("wichNight"), PlayerPrefs.GetFloat("sixNight"), PlayerPrefs.GetFloat("customNight")));
        Do("wait 10.2");
        Assert.Equal(next, Host.Scene);
        if (next == "gameEnd")
        {
            Assert.Equal("endingScreens[1]", Get<selectEnding>().endingScreen.sprite.name);
        }
    }

    [Fact]
    public void PowerDrainsFasterWithUsageAndRunsOutIntoThePowerOut()
    {
        Start("game", ("wichNight", 1));
        var power = Get<powerScript>();
        // At usage 1 on night 1, the first point of power goes after 9.6 seconds.
        Do("wait 9.6");
        Assert.Equal("Power left: 99%", power.batteryLevelText.text);
        Do("hold LeftArrow", "wait 1", "release LeftArrow", "press A", "press B",
            "hold RightArrow", "wait 2", "release RightArrow", "press A", "press UpArrow", "wait 0.3");
        // At usage 5 a point goes every 0.6 seconds, so the remaining 99 points last about 99 ×
        // 0.6 = 59.4 seconds, which the two waits below bracket.
        Assert.Equal(5, power.usageLevel);
        Assert.Equal("Usage_5", power.usageBar.sprite.name);
        Assert.Equal(0.6f, power.changingDrainTime);
        Do("wait 60");
        Assert.Equal("game", Host.Scene);
        Do("wait 6");
        Assert.Equal("powerOut", Host.Scene);
    }

    [Theory]
    [InlineData(1, 9.6f)]
    [InlineData(7, 6.8f)]
    public void TheDrainIntervalFollowsTheNightAtUsageOneAndTheUsageAbove(float night, float interval)
    {
        Start("game", ("wichNight", night));
        var power = Get<powerScript>();
        Assert.Equal(interval, power.changingDrainTime);
        Do("hold LeftArrow", "wait 1", "release LeftArrow", "press A", "wait 0.3");
        // At usage 2 the interval is 4.8 seconds on both nights. Only usage 1 depends on the
        // night: 9.6 seconds on night 1 and 6.8 on night 7.
        Assert.Equal(4.8f, power.changingDrainTime);
        Do("press A", "wait 0.3");
        Assert.Equal(1, power.usageLevel);
        Assert.Equal(interval, power.changingDrainTime);
    }

    [Fact]
    public void PowerOutPlaysTheHumTheFlashingJingleThenFreddysScare()
    {
        Start("powerOut");
        var wait = Get<waitSceneScript>();
        Assert.True(wait.hum.isPlaying);
        Do("press B");
        Assert.True(Saw("clickError plays"));
        // By 10 seconds the jingle and the flashing have begun, by 20 both have stopped, and by 25
        // Freddy's scare, index 2, follows.
        Do("wait 10");
        Assert.True(wait.jingle.isPlaying);
        Assert.True(wait.freddyFlash.enabled);
        Do("wait 10");
        Assert.False(wait.jingle.isPlaying);
        Assert.False(wait.freddyFlash.enabled);
        Do("wait 5");
        Assert.Equal("jumpscare", Host.Scene);
        Do("wait 0.02");
        Assert.Equal("jumpscares[2]", Get<jumpscare>().jumpScareFrame.runtimeAnimatorController.name);
    }

    [Fact]
    public void TheMusicBoxMayStartEvery85SecondsWhenTheRollIsLowEnough()
    {
        Start("game", ("wichNight", 1));
        var box = Get<randomMusicBox>();
        // Night 1 needs a roll of 15 or less. A roll of 16 starts nothing after 85 seconds, while
        // 15 starts the music box after the next 85.
        Assert.Equal(15, box.needed);
        box.rngEffect = 16;
        Do("wait 85");
        Assert.False(box.musicBox.isPlaying);
        box.rngEffect = 15;
        Do("wait 85");
        Assert.True(box.musicBox.isPlaying);
    }

    [Theory]
    [InlineData(3, "phoneCallThree plays")]
    [InlineData(6, "")]
    public void ThePhoneCallOfNightsOneToFivePlaysAtTheStart(float night, string call)
    {
        Start("game", ("wichNight", night));
        // Night 3 plays its call, while night 6 has none, so the match comes back empty.
        Assert.Equal(call, Regex.Match(Log.ToString(), @"phoneCall\w+ plays").Value);
    }

    [Fact]
    public void EnterPausesTimeAndSoundAndXReturnsToTheMenu()
    {
        Start("game", ("wichNight", 1));
        var pause = Get<pauseController>();
        var phone = Get<phoneController>().phoneCallOne;
        Do("press Return");
        Assert.True(pause.pauseInterface.activeSelf);
        Assert.False(phone.isPlaying);
        // 100 paused seconds pass without the clock leaving 12 AM or power dropping from 100%.
        // After unpausing, 85 seconds reach 1 AM.
        Do("wait 100");
        Assert.Equal("12 AM", Get<timeScript>().hourText.text);
        Assert.Equal("Power left: 100%", Get<powerScript>().batteryLevelText.text);
        Do("press Return");
        Assert.True(phone.isPlaying);
        Assert.False(pause.pauseInterface.activeSelf);
        Do("wait 85");
        Assert.Equal("1 AM", Get<timeScript>().hourText.text);
        Do("press Return", "press X");
        Assert.Equal("MainMenu", Host.Scene);
        // Leaving from the pause with X brings the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheJumpscarePlaysTheSavedScareThenTheDeadSceneReturnsToTheMenu()
    {
        Start("jumpscare");
        // The index is saved after the first load, so the scene is loaded again to use it. The
        // 0.02 second wait is the one frame in which its Start runs.
        PlayerPrefs.SetInt("wichJumpScare", 1);
        Host.Load("jumpscare");
        Do("wait 0.02");
        Assert.Equal("jumpscares[1]", Get<jumpscare>().jumpScareFrame.runtimeAnimatorController.name);
        Do("wait 0.1");
        Assert.Equal("dead", Host.Scene);
        // The dead scene lasts about 8 seconds before the menu returns.
        Do("wait 7.9");
        Assert.Equal("dead", Host.Scene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Host.Scene);
    }
}
