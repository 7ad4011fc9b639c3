/*
 * Counts deaths of enemies of the set type only when the killing weapon matches the set weapon
 * asset, reusing the base counter.
 */
using UnityEngine;

public class KillEnemyTypesWithWeaponTypeObjective : KillEnemyTypeObjective
{
	[SerializeField] private WeaponData _WeaponData;

    protected override void AddEnemy(Unit enemy)
    {
        if (enemy.UnitType == this._unitType)
        {
            enemy.OnDeath += (delay, weapon) => { CheckKill(weapon); };
        }
    }

    private void CheckKill(WeaponData weaponData)
    {
        if (_WeaponData == weaponData)
        {
            Kill();
        }
    }
}
