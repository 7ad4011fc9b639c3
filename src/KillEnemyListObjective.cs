/*
 * Objective completed once every unit in the target list has died. It counts each death and
 * reports progress as a fraction of the list length.
 */
using UnityEngine;

public class KillEnemyListObjective : Objective, IProgressable
{
	public Unit[] Targets;
	private int _count;

	/// <summary>
	/// Example: 2 of 5 dead gives 0.4.
	/// </summary>
	public float Progress => (float)_count / Targets.Length;
	public int Max => Targets.Length;
	public int Current => _count;
	public System.Action<float, int> OnProgressChange { get; set; }

	protected override void Awake()
	{
		base.Awake();
		_count = 0;

		OnProgressChange += (progress, count) => { };

		foreach (var unit in Targets)
		{
			unit.OnDeath += (delay, weapon) => { IncreaseCount(); };
		}
	}

	private void IncreaseCount()
	{
		_count++;
		OnProgressChange(Progress, Current);

		if (_count >= Targets.Length)
		{
			Complete();
		}
	}
}
