/*
 * Drives the office and camera controllers the way a player would, through Play's text commands
 * for keys, waits and clicks, and then checks their public fields, sprites and logged events. Each
 * test starts the game scene with only the night number saved. It reads power use from each
 * controller's shared power script, whose usage level starts at 1 and rises by one for each door,
 * light or open monitor.
 */
using UnityEngine;
using Xunit;
using static Play;

public class OfficeTests
{
    [Fact]
    public void TheArrowsPanTheOfficeUpToItsDeadZones()
    {
        Start("game", ("wichNight", 1));
        var office = Get<officeController>();
        var view = office.officeParent.transform;
        Do("hold LeftArrow", "wait 2", "release LeftArrow");
        // Panning stops at the dead zone but may overshoot by up to one frame's movement, speed
        // times Host.Step; the extra 0.001 absorbs float rounding.
        Assert.InRange(view.position.x, office.leftDeadZone_X, office.leftDeadZone_X + office.speed * Host.Step + 0.001);
        // Three seconds is longer than the two used to reach the left edge, so the view crosses
        // the whole range to the right dead zone.
        Do("hold RightArrow", "wait 3", "release RightArrow");
        Assert.InRange(view.position.x, office.rightDeadZone_X - office.speed * Host.Step - 0.001, office.rightDeadZone_X);
    }

    [Fact]
    public void AClosesAndOpensTheDoorOnTheSideInView()
    {
        Start("game", ("wichNight", 1));
        var office = Get<officeController>();
        // At the starting position no side is in view, so A must leave both doors open.
        Do("press A", "wait 0.3");
        Assert.False(office.leftClosed || office.rightClosed);
        Do("hold RightArrow", "wait 1", "release RightArrow", "press A");
        // The closing animation object turns on at once, while the closed flag and the closed-door
        // object only follow after 0.2 s.
        Assert.True(office.rightDoorClose.activeSelf);
        Do("wait 0.2");
        Assert.True(office.rightClosed);
        Assert.True(office.rightDoorClosed.activeSelf);
        Assert.Equal("Button4_right", office.rightButtonImage.sprite.name);
        // The closed right door raises usage from 1 to 2, and opening it brings usage back to 1.
        Assert.Equal(2, office.powScript.usageLevel);
        Do("press A", "wait 0.2");
        Assert.False(office.rightClosed);
        Assert.False(office.rightDoorClosed.activeSelf);
        Assert.Equal("Button1_right", office.rightButtonImage.sprite.name);
        Assert.Equal(1, office.powScript.usageLevel);
    }

    [Fact]
    public void BTogglesTheLightInViewAndShowsTheWindowScare()
    {
        Start("game", ("wichNight", 1));
        var office = Get<officeController>();
        // Setting this AI flag before pressing B is what makes the left light show the window
        // scare.
        office.aiScript.bonnieOutsideDoor = true;
        Do("hold LeftArrow", "wait 1", "release LeftArrow", "press B");
        Assert.True(office.leftLightOn);
        Assert.True(Saw("windowScare plays"));
        Assert.Equal("Button3_left", office.leftButtonImage.sprite.name);
        Assert.Equal(2, office.powScript.usageLevel);
        Do("wait 0.1");
        // The office sprite changes only on a later frame, so the check waits 0.1 s after the
        // press.
        Assert.Equal("leftLight", office.officeImage.sprite.name);
        Do("press B", "wait 1");
        Assert.False(office.leftLightOn);
        Assert.Equal("normal", office.officeImage.sprite.name);
        Assert.Equal(1, office.powScript.usageLevel);
    }

    [Fact]
    public void OnlyOneLightIsOnAndAClosedDoorHidesTheWindowScare()
    {
        Start("game", ("wichNight", 1));
        var office = Get<officeController>();
        office.aiScript.chicaOutsideDoor = true;
        // The right door closes before the light turns on, so the test expects no window scare
        // even though Chica is outside.
        Do("hold RightArrow", "wait 1", "release RightArrow", "press A", "wait 0.3", "press B");
        Assert.False(Saw("windowScare plays"));
        Assert.Equal("Button2_right", office.rightButtonImage.sprite.name);
        Do("hold LeftArrow", "wait 2", "release LeftArrow", "press B", "wait 0.1");
        // Turning on the left light turns the right one off, and the right button returns to its
        // closed-door sprite. Usage is 3: the base 1, plus the door, plus the light.
        Assert.Equal((true, false), (office.leftLightOn, office.rightLightOn));
        Assert.Equal("Button4_right", office.rightButtonImage.sprite.name);
        Assert.Equal(3, office.powScript.usageLevel);
    }

    [Fact]
    public void UpOpensTheMonitorAndTheArrowsStepThroughTheCameras()
    {
        Start("game", ("wichNight", 1));
        var cam = Get<cameraController>();
        Do("press UpArrow");
        Assert.True(cam.camOpenAnimation.activeSelf);
        Assert.True(Saw("camOpenSound plays"));
        Do("wait 0.2");
        Assert.False(cam.isClosed);
        Assert.True(cam.mainCamera.activeSelf && cam.buildingLayout.activeSelf);
        Assert.False(cam.office.activeSelf);
        Assert.Equal(2, cam.powScript.usageLevel);
        Do("press LeftArrow", "wait 0.2");
        Assert.Equal(("Restrooms", "Cam7"), (cam.camInfoText.text, cam.camImage.sprite.name));
        Assert.Equal(cam.cameraSelectedColor, cam.Cam7_B.color);
        Do("press RightArrow", "wait 0.2", "press RightArrow", "wait 0.2");
        Assert.Equal(("Dining area", "Cam1B"), (cam.camInfoText.text, cam.camImage.sprite.name));
        // A click jumps straight to camera 2A, and the previously selected camera button goes back
        // to the unselected colour.
        Do("click camera2A", "wait 0.02");
        Assert.Equal(("West-hall", "Cam2A"), (cam.camInfoText.text, cam.camImage.sprite.name));
        Assert.Equal(cam.cameraUnSelectedColor, cam.Cam1B_B.color);
        Do("press UpArrow", "wait 0.2");
        Assert.True(cam.isClosed);
        Assert.True(cam.office.activeSelf);
        Assert.False(cam.mainCamera.activeSelf);
        Assert.Equal(1, cam.powScript.usageLevel);
    }

    [Fact]
    public void HoldingAnArrowStepsOneCameraPerCooldown()
    {
        Start("game", ("wichNight", 1));
        var cam = Get<cameraController>();
        Do("press UpArrow", "wait 0.2", "hold RightArrow", "wait 0.1");
        Assert.Equal(2, cam.wichCam);
        Do("wait 1.9", "release RightArrow");
        // The first step happens as soon as the key is held, and the key then keeps stepping once
        // per cooldown, so two seconds of holding moves from camera 2 to 11.
        Assert.Equal(11, cam.wichCam);
    }

    [Fact]
    public void EachToggleAfterTheFirstCountsAsAFiveSecondWatch()
    {
        Start("game", ("wichNight", 1));
        var cam = Get<cameraController>();
        Do("press UpArrow", "wait 0.2");
        // The first open does not count as a watch.
        Assert.False(cam.CameraViewed);
        Do("press UpArrow", "wait 4.8");
        Assert.True(cam.CameraViewed);
        Do("wait 0.2");
        // Each later toggle starts a five-second window, which restarts on the next toggle, so two
        // toggles 2.8 s apart still read true.
        Assert.False(cam.CameraViewed);
        Do("press UpArrow", "wait 2.8", "press UpArrow", "wait 2.8");
        Assert.True(cam.CameraViewed);
    }
}
