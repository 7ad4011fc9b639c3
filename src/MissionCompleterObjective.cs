/*
 * Ends the whole mission when the objective on the same object either passes or completes.
 */
using UnityEngine;

public class MissionCompleterObjective : MonoBehaviour
{
	private Objective _objective;

	private void Awake()
	{
		_objective = GetComponent<Objective>();
		_objective.ObjectiveCompleteEvent += () => { ObjectiveManager.Instance.CompleteMission(); };
		_objective.ObjectivePassedEvent += () => { ObjectiveManager.Instance.CompleteMission(); };
	}
}
