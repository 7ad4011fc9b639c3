using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine and PlayerPrefs file, and fails if the run logged an exception.
public abstract class GameTest : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        EngineHost.SetSystemLanguage(SystemLanguage.English);
        HostGame.Start(PrefsFile);
        UnityEngine.Random.InitState(1);
    }

    protected static string Do(string command) => Program.Run(command);

    protected static string Screen(string path = null) => EngineHost.Describe(path);

    protected static GameObject Find(string path) => EngineHost.Find(path);

    protected void Restart() => HostGame.Start(PrefsFile);

    // Where a point of the world shows on the screen, from the screen's centre (the crosshair).
    protected static Vector2 ScreenOffset(Vector3 point) => MainCamera.Camera.WorldToScreenPoint(point) - new Vector3(960f, 540f, 0f);

    // A finger drags the aim toward the point, less far as it nears, until the crosshair is on it
    // (a touchpad follows the finger's move, a joystick its offset, full at a pixel).
    protected static void AimAt(Vector3 point)
    {
        var touchpad = UnityEngine.Object.FindObjectsOfType<TouchpadJoystick>().Length > 0;
        for (var i = 0; i < 30 && ScreenOffset(point).magnitude > 12f; i++)
        {
            var offset = ScreenOffset(point);
            var push = touchpad ? offset * 0.5f : offset.normalized * Mathf.Clamp(offset.magnitude / 400f, 0.05f, 1f);
            Do("touch 960 540");
            Do(System.FormattableString.Invariant($"drag {960f + push.x} {540f + push.y}"));
            Do("wait 0.1");
            Do("lift");
            Do("wait 0.5");
        }
    }

    // A new start past the first play, the mission playable, with these saved ints and strings (and
    // the mission's units and objectives swapped for these units), on into the mission's scene.
    protected void Enter(string mission, string ints = "", string strings = "", Action<MissionScene.Parts> units = null)
    {
        File.WriteAllText(PrefsFile, "{\"ints\":{\"FirstPlay\":0,\"Mission." + mission + "\":1" + ints + "},\"strings\":{\"Name\":\"Ace\"" + strings + "}}");
        Restart();
        var scene = Resources.Load<MissionData>("Data/Missions/" + mission).SceneName;
        if (units != null) MissionScene.Register(scene, units, parts => { });
        Do("click Canvas/Start");
        Fly(mission);
        Assert.Equal(scene, Do("scene"));
    }

    // From the HangarMenu: the mission picked on the map and started, and its intro flight skipped
    // into the mission's scene (unless kept).
    protected static void Fly(string mission, bool skip = true)
    {
        foreach (var tap in new[] { "Tabs/Missions", "MissionsPanel/Map/" + mission, "Tabs/Start", "Tabs/Start" }) Do("click Canvas/" + tap);
        if (!skip) return;
        Do("wait 3.5");
        Do("click Canvas/Skip");
        Do("wait 2");
    }

    // Plain targets near the centre that do not shoot (a truck, a building), and a soldier whose
    // rockets home on the drone.
    protected static void TestTargets(MissionScene.Parts parts)
    {
        Units.Truck(parts.Units, new Vector3(-6f, 0f, -4f), true);
        Units.Building(parts.Units, new Vector3(6f, 0f, 4f), true, new Vector3(6f, 4f, 6f));
        Units.RocketSoldier(parts.Units, new Vector3(30f, 0f, 20f), parts.Drone.transform);
    }

    public void Dispose()
    {
        var errors = EngineHost.ExceptionCount;
        var log = string.Join("\n", EngineHost.Log.TakeLast(30));
        EngineHost.Reset();
        File.Delete(PrefsFile);
        Assert.True(errors == 0, "exceptions were logged:\n" + log);
    }
}
