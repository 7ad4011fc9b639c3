using UnityEngine;
using static SceneKit;

// The build settings: the scenes in build order, their prefabs, and the script execution order.
public static class Scenes
{
    public static void Register()
    {
        // Script execution order (a project setting): none is needed yet. Each scene creates its
        // objects in the order their Awakes depend on (DataContainer, the managers, SaveManager, the
        // Player with its Loader last, then the UI), so creation order gives it. Scenes where a
        // Loader must load a Resource before that Resource's Awake set their orders here.

        HangarMenuScene.RegisterPrefabs();
        Units.RegisterPrefabs();
        MissionObjectives.Register();
        foreach (var mission in new[] { "Mission1", "Mission2", "Mission3" }) RegisterVoiceDialogue(mission);

        EngineHost.RegisterScene("MainMenu", MainMenuScene.Build);     // build index 0
        EngineHost.RegisterScene("HangarMenu", HangarMenuScene.Build);
        EngineHost.RegisterScene("TpsLevel", TpsLevelScene.Build);

        // The mission scenes named by the missions' SceneName (Level1nn, Level1, Level2, Level3),
        // after TpsLevel (the intro flight). The drone's Loaders fill these resources' capacities
        // before their Awake fills the ammo.
        EngineHost.SetExecutionOrder(typeof(UAVRocketResource), 1);
        EngineHost.SetExecutionOrder(typeof(UAVBombResource), 1);
        EngineHost.SetExecutionOrder(typeof(UAVFlareResource), 1);
        MissionScene.RegisterScenes();
    }

    // A mission's radio lines (MissionData.VoiceDialogPrefab, instantiated by TPSManager): each line's
    // subtitle and clip, played in turn.
    private static void RegisterVoiceDialogue(string mission)
    {
        var prefab = EngineHost.CreatePrefab("VoiceDialogue" + mission);
        prefab.AddComponent<AudioSource>().playOnAwake = false;
        var subtitle = Localized(UI("Canvas", prefab), "Subtitle");
        subtitle.gameObject.SetActive(false);
        Add<VoiceDialogueList>(prefab,
            "_textClipTuples", new[]
            {
                new TextClipTuple { Text = Words("Dialogues/DroneOnline"), Clip = Audio(mission + "DroneOnline", 2.5f) },
                new TextClipTuple { Text = Words("Dialogues/TargetsMarked"), Clip = Audio(mission + "TargetsMarked", 3f) },
            },
            "_subtitle", subtitle);
        EngineHost.RegisterPrefab("Prefabs/VoiceDialogues/" + mission, prefab);
    }
}
