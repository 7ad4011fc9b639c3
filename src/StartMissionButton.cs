using UnityEngine;

/// <summary>
/// Does nothing for a locked selected mission; otherwise starts it as the tab bar's start button
/// does: a tutorial in its own scene, any other through the intro flight ("TpsLevel").
/// </summary>
public class StartMissionButton : ButtonComponent
{
    protected override void OnClick()
    {
        // Throws if no mission has been selected yet.
        if (MissionManager.Instance.SelectedMission.Locked)
        {
            return;
        }
        var mission = MissionManager.Instance.SelectedMission;
        MissionManager.Instance.LoadScene(mission.Name.StartsWith("Tutorial") ? mission.SceneName : "TpsLevel");
    }
}
