/*
 * Objective completed when one set unit dies. That unit is the tracked target, flagged as boss per
 * the setting, and the target is cleared on completion or failure.
 */
using UnityEngine;

public class KillEnemyObjective : Objective, ITrackable
{
	[SerializeField] private bool _boss;
	public Unit Target;

	public Unit GetTarget() => Target;
	public bool Boss => _boss;

	protected override void Awake()
	{
		base.Awake();

		OnTargetChange += (unit) => { };

		Target.OnDeath += (delay, weapon) => { Complete(); };
		Target.SetAsBoss(Boss);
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

	public System.Action<Unit> OnTargetChange { get; set; }
}
