/*
 * Runs the game scene on night 7 with chosen levels and checks how the four animatronics move,
 * appear on the cameras, and are held back by closed doors or the raised monitor. It also checks
 * which scare index each one saves under wichJumpScare. Several tests set positions and
 * outside-door flags on AnimatronicAi directly so that play begins with someone at a door. The
 * indices the tests pin down are 0 for Bonnie, 1 for Chica, 2 for Freddy and 3 for Foxy.
 */
using UnityEngine;
using Xunit;
using static Play;

public class AnimatronicTests
{
    static AnimatronicAi StartCustomNight(float bonnie, float chica, float freddy, float foxy)
    {
        // Night 7 is the night the custom-night menu starts (see MenuTests), and the four levels
        // are read from the given keys.
        Start("game", ("wichNight", 7), ("bonnieDif", bonnie), ("chicaDif", chica), ("freddyDif", freddy), ("foxyDif", foxy));
        return Get<AnimatronicAi>();
    }

    static void CloseDoor(string side) => Do("hold " + side, "wait 2", "release " + side, "press A", "wait 0.2");

    [Fact]
    public void TheyWalkFromTheStageShowOnTheCamerasAndScareThroughAnOpenDoor()
    {
        StartCustomNight(20, 20, 20, 0);
        Until(() => Host.Scene == "jumpscare");
        // Some time before the scare, the stage camera must have shown the stage_empty sprite.
        Assert.True(Saw("camImage sprite stage_empty"));
        // The jumpscare scene was only built by the load; its Start runs in this next frame,
        // before the checks.
        Host.RunFrame();
        var scare = PlayerPrefs.GetInt("wichJumpScare");
        Assert.InRange(scare, 0, 2);
        Assert.Equal($"jumpscares[{scare}]", Get<jumpscare>().jumpScareFrame.runtimeAnimatorController.name);
    }

    [Fact]
    public void AClosedDoorSendsEachBack()
    {
        var ai = StartCustomNight(21, 21, 21, 0);
        (ai.bonniePos, ai.bonnieOutsideDoor, ai.chicaPos, ai.chicaOutsideDoor, ai.freddyPos, ai.freddyOutsideDoor) = (8, true, 7, true, 5, true);
        // A level of 21 is above the 0 to 20 range that the custom-night menu keeps.
        ai.randomFreddyDifficultyOut = 21;
        CloseDoor("LeftArrow");
        CloseDoor("RightArrow");
        Do("wait 1");
        Assert.Equal((false, false, false), (ai.bonnieOutsideDoor, ai.chicaOutsideDoor, ai.freddyOutsideDoor));
        Assert.InRange(ai.bonniePos, 2, 3);
        // Chica goes back to 1 and Freddy to 0, while Bonnie may land on either 2 or 3.
        Assert.Equal((1f, 0f), (ai.chicaPos, ai.freddyPos));
        Assert.Equal(ai.leftHallLight_empty, ai.offController.leftLight);
        Assert.Equal(ai.rightHallLight_empty, ai.offController.rightLight);
        Assert.Equal("game", Host.Scene);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void AnOpenDoorSavesTheScareOfWhoStandsThere(int scare)
    {
        var ai = StartCustomNight(0, 0, 0, 0);
        ai.chicaPos = 1;
        if (scare == 0) (ai.bonniePos, ai.bonnieOutsideDoor, ai.bonnieDifficulty) = (8, true, 21);
        if (scare == 1) (ai.chicaPos, ai.chicaOutsideDoor, ai.chicaDifficulty) = (7, true, 21);
        if (scare == 2) (ai.freddyPos, ai.freddyOutsideDoor, ai.randomFreddyDifficultyOut) = (5, true, 21);
        Do("wait 5");
        Assert.Equal("jumpscare", Host.Scene);
        Assert.Equal(scare, PlayerPrefs.GetInt("wichJumpScare"));
    }

    [Fact]
    public void ChicaAtTheDoorWaitsWhileTheMonitorIsUp()
    {
        var ai = StartCustomNight(0, 21, 0, 0);
        (ai.chicaPos, ai.chicaOutsideDoor) = (7, true);
        // The first press raises the monitor, and ten seconds pass without a scare even with Chica
        // at the door on level 21. The second press lowers it, and Chica's scare, index 1, comes
        // within five seconds.
        Do("press UpArrow", "wait 10");
        Assert.Equal("game", Host.Scene);
        Do("press UpArrow", "wait 5");
        Assert.Equal("jumpscare", Host.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("wichJumpScare"));
    }

    [Fact]
    public void EveryMoveRefreshesTheCameras()
    {
        var ai = StartCustomNight(21, 0, 0, 0);
        Do("click camera1B");
        Until(() => ai.bonniePos > 0);
        Do("wait 0.02");
        // Bonnie's first move from the stage goes to 2, not 1, and the watched camera shows the
        // dining sprite shortly after.
        Assert.Equal(2, ai.bonniePos);
        Assert.Equal(ai.stage_chicaFreddy, ai.camController.Cam1A);
        Assert.Equal("dining_bonnie_1", ai.camController.camImage.sprite.name);
    }

    [Fact]
    public void UnwatchedFoxyLeavesTheCoveAndRunsThroughAnOpenDoorAfter25Seconds()
    {
        var ai = StartCustomNight(0, 0, 0, 20);
        Do("click camera1C");
        Until(() => ai.foxyPos == 4);
        Assert.True(Saw("camImage sprite foxyPhase_1") && Saw("camImage sprite foxyPhase_2") && Saw("camImage sprite foxyPhase_3"));
        // 24.9 seconds after Foxy reached 4 is just short of the 25 seconds in the test name, so
        // there is no scare yet; the following 5.2 seconds must bring it.
        Do("wait 24.9");
        Assert.Equal("game", Host.Scene);
        Until(() => Host.Scene == "jumpscare", 5.2);
        Assert.Equal(3, PlayerPrefs.GetInt("wichJumpScare"));
    }

    [Fact]
    public void WatchingHoldsFoxyAndAtAClosedDoorHeKnocksCostingMoreEachTime()
    {
        var ai = StartCustomNight(0, 0, 0, 21);
        var run = Get<foxyRun>();
        var power = run.powScript;
        CloseDoor("LeftArrow");
        Do("press UpArrow", "wait 20");
        Assert.Equal(0, ai.foxyPos);
        Do("press UpArrow");
        Until(() => ai.foxyReady);
        Do("press UpArrow", "click camera2A", "wait 0.1");
        Assert.True(run.FoxyrunningAnimation.activeSelf);
        Assert.True(Saw("foxyRunSound plays"));
        for (int cost = 2; cost <= 3; cost++)
        {
            float before = 0;
            // The variable before keeps the battery level from the last frame in which multiplier
            // had not yet reached cost. The knock that raises it is then expected to take exactly
            // cost points: first 2, then 3.
            Until(() =>
            {
                if (run.multiplier == cost) return true;
                before = power.batteryLevel;
                return false;
            });
            Assert.Equal(cost, before - power.batteryLevel);
            Assert.Equal(0, ai.foxyPos);
            Do("press UpArrow");
        }
        Assert.Equal("game", Host.Scene);
    }
}
