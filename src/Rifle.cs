/*
 * Base for hitscan weapons. Fire calls CastBullet when Weapon allows a shot, and subclasses do the
 * raycast there. SpawnBulletRenderer draws the pooled tracer. Hit damages an Actor found on the
 * hit transform, or else on the collider's attached rigidbody.
 */
using UnityEngine;

public class Rifle : Weapon
{
	[SerializeField]
	protected int _damage = 10;

	[SerializeField]
	protected LayerMask _mask;

	[SerializeField]
	protected PoolType _renderedBullet = PoolType.LineRenderedBullet;

	public PoolType RenderedBullet => _renderedBullet;

	public override FireState Fire()
	{
		FireState fireState = base.Fire();
		if (fireState != FireState.Fire)
		{
			return fireState;
		}
		CastBullet();
		return fireState;
	}

	protected virtual void CastBullet()
	{
	}

	protected virtual void SpawnBulletRenderer(RaycastHit hit)
	{
		// The pooled object must implement IRenderedFire; LineRenderedBullet and TankRound both
		// do.
		PoolManager.Spawn(_renderedBullet, transform.position).GetComponent<IRenderedFire>().Fire(transform.position, hit.point);
	}

	protected virtual void Hit(RaycastHit hit)
	{
		if (hit.transform.GetComponent<Actor>())
		{
			hit.transform.GetComponent<Actor>().TakeDamage(_damage, WeaponData);
		}
		else if (hit.collider.attachedRigidbody && hit.collider.attachedRigidbody.GetComponent<Actor>())
		{
			hit.collider.attachedRigidbody.GetComponent<Actor>().TakeDamage(_damage, WeaponData);
		}
	}
}
