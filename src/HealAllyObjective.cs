/*
 * Objective completed when the wounded unit's health percent reaches full, and failed if that unit
 * or the medic dies. The wounded unit is the tracked boss target.
 */
using UnityEngine;

public class HealAllyObjective : Objective, ITrackable
{
	[SerializeField] private Unit _unit;
	[SerializeField] private Unit _medic;

	public System.Action<Unit> OnTargetChange { get; set; }

	public bool Boss => true;
	public Unit GetTarget() => _unit;

	protected override void Awake()
	{
		base.Awake();
		OnTargetChange += (unit) => { };
		_unit.Health.OnPercentChange += (percent) => CheckHealth(percent);
		// Either death fails the objective, but Fail does nothing once the objective has
		// completed.
		_unit.OnDeath += (delay, weapon) => Fail();
		_medic.OnDeath += (delay, weapon) => Fail();
		_unit.SetAsBoss(Boss);
	}

	private void CheckHealth(float percent)
	{
		if (Float.Approximately(percent, 1f))
		{
			Complete();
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
