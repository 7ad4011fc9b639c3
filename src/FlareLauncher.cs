/*
 * Keeps one flare launcher in Instance for decoying enemy missiles. CastFlare raycasts from a
 * screen point into _mask and raises OnFlareCast on a hit. It aims at what it hit and fires a
 * pooled flare. If the shot succeeds, it turns the hit EnemyMissile onto that flare. Fire raises
 * OnFlareLaunch only when a shot actually leaves.
 */
using System;
using UnityEngine;

public class FlareLauncher : RocketLauncher
{
	public static FlareLauncher Instance;

	[SerializeField]
	private LayerMask _mask;

	public event Action OnFlareLaunch;

	public event Action OnFlareCast;

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
		_poolType = PoolType.Flare;
		// Empty handlers let both events be invoked without null checks.
		OnFlareLaunch += delegate
		{
		};
		OnFlareCast += delegate
		{
		};
    }

	public override FireState Fire()
	{
		FireState fireState = base.Fire();
		if (fireState != FireState.Fire)
		{
			return fireState;
		}
		OnFlareLaunch();
		return fireState;
	}

	public bool CastFlare(Vector3 pos)
	{
		Ray ray = MainCamera.Camera.ScreenPointToRay(pos);
		Debug.DrawRay(ray.origin, ray.direction * 100f, Color.yellow);
		if (Physics.Raycast(ray, out RaycastHit hitInfo, 2000f, _mask.value))
		{
			OnFlareCast();
            // Must come before Fire, so that SetMunition's Init gives the new flare the missile as
            // its target.
            SetTarget(hitInfo.transform);
			if (Fire() == FireState.Fire)
			{
				// _lastSpawnedObject is the flare that Launcher.Fire just spawned. The hit
				// transform must carry an EnemyMissile.
				hitInfo.transform.GetComponent<EnemyMissile>().TargetFlare(_lastSpawnedObject.transform);
				return true;
			}
		}
		return false;
	}
}
