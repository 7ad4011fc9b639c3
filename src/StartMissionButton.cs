using UnityEngine;

/// <summary>
/// Does nothing for a locked selected mission; otherwise starts it.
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
        MissionManager.Instance.StartMission();
    }
}
