/*
 * Base for weapons that spawn munitions. When Weapon.Fire allows a shot, it takes an object from
 * the _poolType pool at the launcher's position and rotation and keeps it in _lastSpawnedObject.
 * SetMunition then configures it: weapon data goes to any DamagedExplosion and _radius scales any
 * Explosion. Subclasses extend SetMunition with their own setup.
 */
using UnityEngine;

public abstract class Launcher : Weapon
{
	protected PoolType _poolType;

	protected GameObject _lastSpawnedObject;

    protected float _radius;

    public override FireState Fire()
	{
		FireState fireState = base.Fire();
		if (fireState != FireState.Fire)
		{
			return fireState;
		}
		// FlareLauncher reads _lastSpawnedObject right after Fire to reach the new flare.
		_lastSpawnedObject = PoolManager.Spawn(_poolType, transform.position, transform.rotation);
		SetMunition(_lastSpawnedObject);
		return fireState;
	}

    protected virtual void SetMunition(GameObject round)
    {
        if (round.GetComponentInChildren<DamagedExplosion>())
        {
            round.GetComponentInChildren<DamagedExplosion>().Init(WeaponData);
        }
        if (round.GetComponentInChildren<Explosion>())
        {
            round.GetComponentInChildren<Explosion>().SetScale(_radius);
        }
    }
}
