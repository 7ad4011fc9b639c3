using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The mission's objectives and its end. Main objectives must all complete (or pass); an unfailable
/// one failing fails the mission; optional ones only add pay. The mission ends once, either way.
/// </summary>
public class ObjectiveManager : MonoBehaviour
{
    public static ObjectiveManager Instance;

    public event Action<ObjectiveManager> OnMissionComplete;

    [SerializeField] private Objective[] _mainObjectives = new Objective[0];
    [SerializeField] private Objective[] _unfailableObjectives = new Objective[0];
    [SerializeField] private Objective[] _optionalObjectives = new Objective[0];
    [SerializeField] private Objective[] _optionalUnfailableObjectives = new Objective[0];
    [SerializeField] private GameObject _missionCompletePanel;
    [SerializeField] private GameObject _missionFailedPanel;
    // The mission this scene is played for.
    [SerializeField] private MissionData _missionData;

    private bool _missionOver;

    public MissionData MissionData => _missionData;
    public Objective[] MainObjectives => _mainObjectives;
    public Objective[] UnfailableObjectives => _unfailableObjectives;
    public Objective[] OptionalObjectives => _optionalObjectives;
    public Objective[] OptionalUnfailableObjectives => _optionalUnfailableObjectives;

    /// <summary>
    /// Main and optional objectives count when done; unfailable ones whenever they have not failed.
    /// </summary>
    public IEnumerable<Objective> CompletedObjectives =>
        _mainObjectives.Concat(_optionalObjectives).Where(Done)
            .Concat(_unfailableObjectives.Concat(_optionalUnfailableObjectives).Where(objective => !objective.IsFailed));

    private void Awake()
    {
        Instance = this;
        OnMissionComplete += (ObjectiveManager objectiveManager) => { };
    }

    private void Start()
    {
        foreach (var objective in _mainObjectives)
        {
            objective.ObjectiveCompleteEvent += CheckMainObjectives;
            objective.ObjectivePassedEvent += CheckMainObjectives;
            objective.ObjectiveFailedEvent += FailMission;
        }
        foreach (var objective in _unfailableObjectives)
        {
            objective.ObjectiveFailedEvent += FailMission;
        }
    }

    private static bool Done(Objective objective) => (objective.IsComplete || objective.HasPassed) && !objective.IsFailed;

    private void CheckMainObjectives()
    {
        if (_mainObjectives.All(Done))
        {
            CompleteMission();
        }
    }

    /// <summary>
    /// Pays the mission and every objective counted as completed, then tells the listeners (the save
    /// among them) before the panel shows.
    /// </summary>
    public void CompleteMission()
    {
        if (_missionOver) return;
        _missionOver = true;

        var completed = CompletedObjectives.ToList();
        Player.Instance.Money.Gain(MissionData.Pay + completed.Sum(objective => objective.ObjectiveData.Pay));
        Player.Instance.Experience.Increase(MissionData.Experience + completed.Sum(objective => objective.ObjectiveData.Experience));
        OnMissionComplete(this);
        _missionCompletePanel.SetActive(true);
    }

    private void FailMission()
    {
        if (_missionOver) return;
        _missionOver = true;
        _missionFailedPanel.SetActive(true);
    }

    /// <summary>
    /// The drone died: the mission completes if every main objective is done, else it fails.
    /// </summary>
    public void CheckCompletionOnDeath()
    {
        if (_mainObjectives.All(Done))
        {
            CompleteMission();
        }
        else
        {
            FailMission();
        }
    }
}
