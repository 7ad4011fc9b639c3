/*
 * Fires one raycast along the transform's forward axis, up to 2000 units, and draws the bullet and
 * applies the hit only when something is struck.
 */
using UnityEngine;

public class UnitRifle : Rifle
{
	protected override void CastBullet()
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 2000f, _mask.value))
		{
			SpawnBulletRenderer(hit);

			Hit(hit);
		}
	}

}
