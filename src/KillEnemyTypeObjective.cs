/*
 * Objective counting deaths of enemies of one unit type. It hooks both existing and later-added
 * enemies, reports progress on each counted kill, and completes at the set amount.
 */
using UnityEngine;

public class KillEnemyTypeObjective : Objective, IProgressable
{
	[SerializeField] protected UnitType _unitType;
	[SerializeField] protected int _killAmount;
	public int KillCount { get; private set; }

	public float Progress => (float)KillCount / _killAmount;
	public System.Action<float, int> OnProgressChange { get; set; }

	public int Max => _killAmount;
	public int Current => KillCount;

	protected override void Awake()
	{
		base.Awake();
		OnProgressChange += (progress, count) => { };

		foreach (var unit in UnitManager.EnemyList)
		{
			AddEnemy(unit);
		}
		UnitManager.Instance.EnemyAddedEvent += (enemy) => { AddEnemy(enemy); };
	}

	/// <summary>
	/// The weapon-filtered subclass overrides this and routes deaths through a weapon check
	/// instead.
	/// </summary>
	protected virtual void AddEnemy(Unit enemy)
	{
		if (enemy.UnitType == this._unitType)
		{
			enemy.OnDeath += (delay, weapon) => { Kill(); };
		}
	}

	protected void Kill()
	{
		KillCount++;
		OnProgressChange(Progress, Current);
		// Example: with an amount of 3, the third kill completes; later kills call Complete, which
		// returns early.
		if (KillCount >= _killAmount)
		{
			Complete();
		}
	}
}
