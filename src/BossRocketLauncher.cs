/*
 * Reuses the enemy launcher but swaps in the boss missile pool after base.Awake has set the enemy
 * pool.
 */
using UnityEngine;

public class BossRocketLauncher : EnemyRocketLauncher
{
	protected override void Awake()
	{
		base.Awake();
		_poolType = PoolType.BossMissile;
	}
}
