/*
 * Gives enemies a rocket launcher that fires from the enemy missile pool. Fire returns Disabled
 * until _initialDelay seconds of Update have passed. AttachToOwner lists the launcher on the
 * MissileCanvas and removes it when the owner dies.
 */
using UnityEngine;

public class EnemyRocketLauncher : RocketLauncher
{
	[SerializeField]
	private float _initialDelay = 10f;

	private float _timer;

	protected override void Awake()
	{
		base.Awake();
		_poolType = PoolType.EnemyMissile;
		_timer = _initialDelay;
	}

	protected override void Update()
	{
		base.Update();
		if (_timer > 0f)
		{
			// Counts down only while positive, so once the timer reaches zero it stays unlocked.
			_timer -= Time.deltaTime;
		}
	}

	public override FireState Fire()
	{
		if (_timer > 0f)
		{
			return FireState.Disabled;
		}
		return base.Fire();
	}

	public override void AttachToOwner(Actor owner)
	{
		base.AttachToOwner(owner);
		MissileCanvas.Instance.AddToList(this);
		// The lambda is never unsubscribed here. It removes the launcher from the canvas each time
		// the owner's OnDeath fires.
		owner.OnDeath += delegate
		{
			Remove();
		};
    }

	private void Remove()
	{
		MissileCanvas.Instance.RemoveFromList(this);
	}
}
