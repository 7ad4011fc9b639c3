/*
 * Makes a placed unit a tracked target with an optional boss flag. When the unit dies, the target
 * becomes null and listeners are told.
 */
using UnityEngine;

public class TrackableUnit : MonoBehaviour, ITrackable
{
	[SerializeField] private Unit _unit;
	[SerializeField] private bool _boss;
	public bool Boss => _boss;

	public System.Action<Unit> OnTargetChange { get; set; }

	private void Awake()
	{
		OnTargetChange += (unit) => { };
		_unit.SetAsBoss(Boss);
	}

	private void Start()
	{
		GetTarget().OnDeath += (delay, weapon) => ChangeTarget(null);
	}

	public Unit GetTarget() => _unit;

	private void ChangeTarget (Unit unit)
	{
		_unit = unit;
		OnTargetChange(unit);
	}
}
