using UnityEngine;

/// <summary>
/// Does nothing for a locked selected mission; otherwise starts it from the menu, as the tab bar's
/// start button does.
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
        MissionManager.Instance.StartFromMenu();
    }
}
