using System;
using System.IO;
using UnityEngine;

// What the Unity player and the project's settings give the game: scenes in build order, prefabs,
// layers, screen, script execution order, the Resources folder and the PlayerPrefs file.
public static class HostGame
{
    public static void Start(string prefsFile)
    {
        Setup(prefsFile);
        EngineHost.LoadFirstScene();
    }

    public static void Setup(string prefsFile)
    {
        EngineHost.Reset();
        EngineHost.SetResourcesFolder(FindResources());
        EngineHost.SetPlayerPrefsFile(prefsFile ?? Path.Combine(Application.persistentDataPath, "prefs.json"));
        EngineHost.SetScreenSize(1920, 1080);
        var layers = new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Terrain", "Unit", "Drone", "Munition" };
        for (var i = 0; i < layers.Length; i++) EngineHost.SetLayerName(i, layers[i]);
        Scenes.Register();
    }

    private static string FindResources()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            var path = Path.Combine(dir.FullName, "Resources");
            if (Directory.Exists(Path.Combine(path, "Data"))) return path;
        }
        throw new DirectoryNotFoundException("Resources/Data not found above " + AppContext.BaseDirectory);
    }
}
