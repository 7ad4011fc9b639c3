/*
 * Shows one mission on the mission map and selects it on click unless it is locked. Awake caches
 * the button image and the highlight animator and subscribes to selection, so only the selected
 * mission's animator object stays active. Start first selects the mission if it is the saved
 * current mission. It then styles the button and its road images by checking Locked, then
 * Playable, then Completed; a mission with none of these flags keeps its prefab look.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionButton : ButtonComponent
{
    Color _disabledColor = new Color(0.6f, 0.6f, 0.6f, 0.5f);
    public MissionData MissionData;
    private Animator _animator = null;
    public Image _image;

    public Image _nextRoadImage;
    public Image _nextStageRoadImage;

    protected override void Awake()
    {
        base.Awake();
        // Expects the button image on the second child; with fewer than two children, this throws.
        _image = transform.GetChild(1).GetComponent<Image>();
        _animator = GetComponentInChildren<Animator>(true);
        MissionManager.Instance.OnMissionSelect += (MissionData mission) => OnMissionSelect(mission);
        
    }
    void Start()
    {
        if (SaveManager.Instance.CurrentMission == MissionData)
        {
            // Select raises the manager's event, which every subscribed button receives, this one
            // included.
            Select();
        }

        if (MissionData.Locked)
        {
            _image.sprite = MissionData.MissionType.LockedButtonSprite;
            _image.color = _disabledColor;
            // An unassigned Unity object tests false, so missing road images are skipped.
            if (_nextRoadImage)
            {
                _nextRoadImage.color = _disabledColor;
            }
            if (_nextStageRoadImage)
            {
                _nextStageRoadImage.color = _disabledColor;
            }
        }
        else if (MissionData.Playable)
        {
            // A playable mission keeps its outgoing roads grey; only a completed mission turns
            // them white.
            _image.sprite = MissionData.MissionType.GetPlayableSprite(MissionData.Difficulty);
            _image.color = Color.white;
            if (_nextRoadImage)
            {
                _nextRoadImage.color = _disabledColor;
            }
            if (_nextStageRoadImage)
            {
                _nextStageRoadImage.color = _disabledColor;
            }
        }
        else if (MissionData.Completed)
        {
            _image.sprite = MissionData.MissionType.GetCompletedSprite(MissionData.Difficulty);
            _image.color = Color.white;
            if (_nextRoadImage)
            {
                _nextRoadImage.color = Color.white;
            }
            if (_nextStageRoadImage)
            {
                _nextStageRoadImage.color = Color.white;
            }
        }
    }

    protected override void OnClick()
    {
        if (MissionData.Locked)
        {
            return;
        }
        Select();
    }

    private void OnMissionSelect(MissionData mission)
    {
        _animator.gameObject.SetActive(mission == MissionData);
    }
    private void Select()
    {
        MissionManager.Instance.Select(MissionData);
    }
}
