/*
 * Objective completed by killing the set unit and failed if that unit reaches the given waypoint
 * first. The unit is the tracked boss target and is cleared at either outcome.
 */
using UnityEngine;

public class PreventEnemyObjective : Objective, ITrackable
{
	public Waypoint Waypoint;
	public Unit Unit;
	private bool _waypointReached;

	protected override void Awake()
	{
		base.Awake();
		OnTargetChange += (unit) => { };
		_waypointReached = false;
		Unit.SetAsBoss(Boss);

		Waypoint.WaypointReachedEvent += (unit) => UnitReachedWaypoint(unit);
		Unit.OnDeath += (delay, weapon) => Complete();
	}

	public bool Boss => true;
	public Unit GetTarget() => Unit;
	public System.Action<Unit> OnTargetChange { get; set; }

	private void UnitReachedWaypoint(Unit unit)
	{
		if (unit == Unit && !_waypointReached)
		{
			// Once failed, the objective cannot be completed by a later death, since Complete
			// returns when IsFailed is set.
			Fail();
			_waypointReached = true;
		}
	}

	protected override void Complete()
	{
		base.Complete();
		OnTargetChange(null);
	}

	protected override void Fail()
	{
		base.Fail();
		OnTargetChange(null);
	}
}
