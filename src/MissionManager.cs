using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the selected mission and routes scene loads so listeners run first.
/// </summary>
public class MissionManager : MonoBehaviour
{
    public static MissionManager Instance;
    public event Action<MissionData> OnMissionSelect;
    public event Action OnSceneLoad;

    private void Awake()
    {
        Instance = this;
        // Empty handlers keep both events non-null so they can be invoked directly.
        OnMissionSelect += (MissionData mission) => { };
        OnSceneLoad += () => { };
    }

    public MissionData SelectedMission;

    public void Select(MissionData mission)
    {
        SelectedMission = mission;
        // The mission name is persisted so the selection survives a scene change.
        PlayerPrefs.SetString("MissionName", SelectedMission.Name);
        OnMissionSelect(SelectedMission);
    }

    public void StartMission()
    {
        LoadScene(SelectedMission.SceneName);
    }

    /// <summary>
    /// Starts the selected mission from the menu: a tutorial loads its own scene; any other loads
    /// the shared intro flight ("TpsLevel"), which starts the mission when it ends.
    /// </summary>
    public void StartFromMenu()
    {
        if (SelectedMission.Name.StartsWith("Tutorial"))
        {
            StartMission();
        }
        else
        {
            LoadScene("TpsLevel");
        }
    }

    public void LoadScene(string sceneName)
    {
        // Listeners run before the load, while the current scene's objects still exist.
        OnSceneLoad();
        SceneManager.LoadScene(sceneName);
    }

    public void LoadScene(int sceneIndex)
    {
        OnSceneLoad();
        SceneManager.LoadScene(sceneIndex);
    }
}
