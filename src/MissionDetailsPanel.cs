/*
 * Fills the mission details view for the selected mission: name, briefing, difficulty, type image,
 * lock state, and one objective row plus one badge for each objective. It subscribes to selection
 * in Awake and shows the saved current mission in Start. Each call destroys the previous rows and
 * badges before it instantiates new ones from the prefabs. The panel background shows the
 * completed sprite only when no objective is incomplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionDetailsPanel : MonoBehaviour
{
    [SerializeField] private LocalizedText Name = null;
    [SerializeField] private LocalizedText Briefing = null;
    [SerializeField] private LocalizedText Difficulty = null;
    [SerializeField] private Image TypeImage = null;
    [SerializeField] private Image LockImage = null;
    [SerializeField] private Transform _objectiveListContent = null;
    [SerializeField] private GameObject _objectivePrefab = null;
    [SerializeField] private Transform _badgeListContent = null;
    [SerializeField] private GameObject _badgePrefab = null;

    [SerializeField] private Sprite _completedObjective;
    [SerializeField] private Sprite _inCompleteObjective;
    [SerializeField] private Sprite _completedMissionBackground;
    [SerializeField] private Sprite _inCompleteMissionBackground;
    [SerializeField] private Sprite _completedObjectiveBackground;
    [SerializeField] private Sprite _inCompleteObjectiveBackground;


    void Awake()
    {
        MissionManager.Instance.OnMissionSelect += (MissionData mission) => OnMissionSelect(mission);
    }

    void Start()
    {
        OnMissionSelect(SaveManager.Instance.CurrentMission);
    }
    private void OnMissionSelect(MissionData missionData)
    {
        Name.SetMultiLanguageText(missionData.MultiLanguageName);
        Briefing.SetMultiLanguageText(missionData.MultiLanguageBriefing);
        Difficulty.SetMultiLanguageText(missionData.Difficulty.MultiLanguageName);
        TypeImage.sprite = missionData.MissionType.GetMissionSprite(missionData.Difficulty);

        // clean
        foreach(Transform item in _objectiveListContent)
        {
            // Unity defers Destroy to the end of the frame. Removing children while the loop runs
            // over this Transform is therefore fine, and the old rows stay in the hierarchy
            // alongside the new ones until the frame ends.
            Destroy(item.gameObject);
        }
        foreach(Transform item in _badgeListContent)
        {
            Destroy(item.gameObject);
        }

        // add new
        var complete = true;
        // An empty objective list leaves complete true, so the mission gets the completed
        // background.
        foreach (var item in missionData.ObjectiveList)
        {
            var listItem = Instantiate(_objectivePrefab, _objectiveListContent);
            listItem.GetComponentInChildren<LocalizedText>().SetMultiLanguageText(item.Description);
            // Relies on the order of the prefab's Images: the first is the row background and the
            // second is the check mark. A prefab with fewer than two Images throws here.
            listItem.GetComponentsInChildren<Image>()[0].sprite = item.Completed ? _completedObjectiveBackground : _inCompleteObjectiveBackground;
            listItem.GetComponentsInChildren<Image>()[1].sprite = item.Completed ? _completedObjective : _inCompleteObjective;
            // Rows are activated explicitly, so an inactive template still produces visible rows.
            listItem.gameObject.SetActive(true);

            var badgeItem = Instantiate(_badgePrefab, _badgeListContent);
            badgeItem.GetComponentInChildren<Image>().sprite = item.Completed ? _completedObjective : _inCompleteObjective;
            badgeItem.gameObject.SetActive(true);
            
            if (!item.Completed)
            {
                complete = false;
            }
        }

        // Takes the first Image found searching this object and then its descendants.
        transform.GetComponentsInChildren<Image>()[0].sprite = complete ? _completedMissionBackground : _inCompleteMissionBackground;
        LockImage.gameObject.SetActive(missionData.Locked);
        // A locked mission's type image is dimmed to dark grey.
        TypeImage.color = missionData.Locked ? new Color(0.3f, 0.3f, 0.3f) : Color.white;
    }
}
