/*
 * Always steers at the camera-centre object and splits on exploding. Explode spawns one UAV homing
 * missile for each of the first _missileCount entries in _targets. Each child gets that single
 * target plus damage data from the UAV rocket launcher. Load reads the maximum target count from
 * the same launcher.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClawMissile : HomingMissile, ILoadable
{
	private int _missileCount;

	private PoolType ChildMissilePool => PoolType.UAVHomingMissile;

	protected override Transform Target => CameraCenter.Instance.transform;

    protected override void OnEnable()
	{
		// Set before base.OnEnable copies it into the fail-safe timer, so the missile explodes 0.7
		// s after being enabled unless something else sets it off first.
		_baseFailSafeTimer = 0.7f;
		base.OnEnable();
    }

	public override void Init(List<Transform> targets)
	{
		base.Init(targets);
    }

	protected override void Move()
	{
		if (!HasExploded)
		{
			base.Move();
		}
    }

	public override void Explode()
	{
		// Children must spawn before base.Explode, which clears _targets. Example: _missileCount 3
		// with 2 targets spawns 2 children.
		for (int i = 0; i < _missileCount && i < _targets.Count; i++)
		{
			SpawnMissile(i);
		}
		base.Explode();
    }

	private void SpawnMissile(int index)
	{
		GameObject missile = PoolManager.Spawn(ChildMissilePool, transform.position, transform.rotation);
		missile.GetComponent<HomingMissile>().Init(new List<Transform> { _targets[index] });
		// The search includes inactive children, since the explosion object may be disabled on a
		// freshly spawned missile.
		if (missile.GetComponentInChildren<DamagedExplosion>(includeInactive: true))
		{
			missile.GetComponentInChildren<DamagedExplosion>(includeInactive: true).Init(UAVRocketLauncher.Instance.WeaponData as MissileData);
		}
	}

	public void Load()
	{
		_missileCount = (UAVRocketLauncher.Instance.WeaponData as MissileData).MaximumTargets;
	}
}
