/*
 * Acts as a tab button that either opens the hangar or starts the selected mission, and ignores
 * clicks while that mission is locked. From the missions tab it switches to the hangar. From any
 * other tab it also plays the start sound and starts the mission from the menu. When an animator
 * exists, the button turns red while a locked mission is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanelButton : TabButton
{
    [SerializeField] private SFXSource _normalTabSound;
    [SerializeField] private SFXSource _startMissionSound;
    
    protected override Color CurrentColor => _originalColor;
    protected override void Awake()
    {
        base.Awake();
        if (Animator != null)
        {
            Animator.SetBool("StartButton", true);
            MissionManager.Instance.OnMissionSelect += (MissionData mission) => ChangeColor(mission);
        }
    }
    protected override void OnClick()
    {
        if (MissionManager.Instance.SelectedMission.Locked)
        {
            return;
        }
        _normalTabSound.Play();
        if (TabManager.Instance.CurrentTab == TabType.Missions)
        {
            TabManager.Instance.SwitchTab(TabType.Hangar);
        }
        else
        {
            _startMissionSound.Play();
            MissionManager.Instance.StartFromMenu();
        }
    }

    private void ChangeColor(MissionData missionData)
    {
        Image.color = missionData.Locked ? Color.red : Color.white;
    }
}
