/*
 * Objective failed if the survivor dies. It exposes the survivor as a non-boss tracked target and
 * clears that target on completion or failure.
 */
using UnityEngine;

public class MustSurviveObjective : Objective, ITrackable
{
	public Unit Survivor;

	public bool Boss => false;
	public System.Action<Unit> OnTargetChange { get; set; }

	protected override void Awake()
	{
		base.Awake();
		OnTargetChange += (unit) => { };
		Survivor.OnDeath += (delay, weapon) => Fail();
	}

	public Unit GetTarget() => Survivor;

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
