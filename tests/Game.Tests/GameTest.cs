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

    public void Dispose()
    {
        var errors = EngineHost.ExceptionCount;
        var log = string.Join("\n", EngineHost.Log.TakeLast(30));
        EngineHost.Reset();
        File.Delete(PrefsFile);
        Assert.True(errors == 0, "exceptions were logged:\n" + log);
    }
}
