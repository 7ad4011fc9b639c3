/*
 * Objective won when the escorted unit reaches the given waypoint and lost if that unit dies. It
 * reports the unit as a tracked boss target and clears the target at either outcome.
 */
using UnityEngine;

public class EscortAllyObjective : Objective, ITrackable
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
		Unit.OnDeath += (delay, weapon) => Fail();
	}

	public bool Boss => true;
	public Unit GetTarget() => Unit;
	public System.Action<Unit> OnTargetChange { get; set; }

	private void UnitReachedWaypoint(Unit unit)
	{
		if (unit == Unit && !_waypointReached)
		{
			Complete();
			// The flag stops later arrivals at the same waypoint from doing anything.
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
