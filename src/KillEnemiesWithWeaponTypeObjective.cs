/*
 * Objective counting enemy deaths caused by one weapon asset. It hooks the death event of every
 * enemy already listed and of each enemy added later, reports progress on each counted kill, and
 * completes once the count reaches the set amount.
 */
using UnityEngine;

public class KillEnemiesWithWeaponTypeObjective : Objective, IProgressable
{
	[SerializeField] protected int _killAmount;
	[SerializeField] private WeaponData _WeaponData;
	public int KillCount { get; private set; }

	public float Progress => (float)KillCount / _killAmount;
	public System.Action<float, int> OnProgressChange { get; set; }
	public int Max => _killAmount;
	public int Current => KillCount;

	public override string Description
	{
		get
		{
			// This runs only while the text still equals the unformatted string, so the formatting
			// happens once and the formatted result is kept.
			if (base.Description == LanguageManager.GetText(ObjectiveData.Description))
			{
				Description = LanguageManager.GetText(ObjectiveData.Description, _killAmount);
			}
			return base.Description;
		}
	}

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

	private void AddEnemy(Unit enemy)
	{
		enemy.OnDeath += (delay, weapon) =>
		{
			CheckKill(weapon);
		};
	}

	private void CheckKill(WeaponData weaponData)
	{
		if (_WeaponData == weaponData)
		{
			Kill();
		}
	}

	private void Kill()
	{
		KillCount++;
		OnProgressChange(Progress, Current);
		if (KillCount >= _killAmount)
		{
			Complete();
		}
	}
}
