/*
 * Plays the first mission's intro flight without skipping, checks its radio line, tilt hint and
 * both steering inputs, then skips into the mission. Yaw turns Unity's 0..360 heading into a
 * signed angle, so a left turn reads negative.
 */
using UnityEngine;
using Xunit;

public class IntroFlightTests : GameTest
{
    [Fact]
    public void IntroFlightTurnsPlaysTheRadioAndSkipsIntoTheMission()
    {
        PlayerPrefs.SetInt("FirstPlay", 0);
        Do("click Canvas/Start");
        Fly("Mission1", skip: false);
        Do("wait 0.5");
        Assert.Equal("TpsLevel", Do("scene"));
        Assert.Contains("[audio Mission1DroneOnline playing]", Screen("Managers"));
        Assert.Contains("Subtitle  [text \"Drone online. Sensors are up.\"]", Screen("Managers"));
        Assert.Contains("Icon  [sprite TiltPhone]", Screen("Canvas"));
        Assert.DoesNotContain("Skip", Screen("Canvas"));

        var flight = Find("Flight").transform;
        var hint = Find("Canvas/TutorialImage").transform;
        var start = flight.position;
        var rock = hint.localEulerAngles.z;
        // A left tilt must turn the drone more than 5 degrees left within 1.5 s, and must rock the
        // hint.
        Do("tilt -0.8");
        Do("wait 1.5");
        var leftTurn = Yaw(flight);
        Assert.True(leftTurn < -5f, "yaw after tilting left: " + leftTurn);
        Assert.NotEqual(rock, hint.localEulerAngles.z);
        Do("tilt 0");
        // With the tilt level again, dragging right from the centre must turn it back by more than
        // 5 degrees.
        Do("touch 960 540");
        Do("drag 1300 540");
        Do("wait 1.5");
        Do("lift");
        Assert.True(Yaw(flight) > leftTurn + 5f, "the finger did not turn the drone right");
        Assert.True(Vector3.Distance(start, flight.position) > 50f, "the drone did not fly forward");

        // Past 4 s the tilt hint fades out, and then it stops rocking (TPSTutorialImage mended).
        Do("wait 1.5");
        rock = hint.localEulerAngles.z;
        Do("wait 0.5");
        Assert.Equal(rock, hint.localEulerAngles.z);
        // The faded alpha may print as -0.00, so the pattern allows a sign.
        Assert.Matches(@"Icon  \[sprite TiltPhone, color \(1\.00, 1\.00, 1\.00, -?0\.00\)\]", Screen("Canvas/TutorialImage"));

        Assert.Null(Do("click Canvas/Skip"));
        Do("wait 0.5");
        Assert.Contains("Filter  [sprite Filter, color (0.00, 0.00, 0.00, 0.3", Screen("Canvas"));
        Do("wait 1");
        Assert.Equal("Level1", Do("scene"));
    }

    /// <summary>
    /// For example 350 gives -10, while 10 stays 10.
    /// </summary>
    private static float Yaw(Transform t) => t.eulerAngles.y > 180f ? t.eulerAngles.y - 360f : t.eulerAngles.y;
}
