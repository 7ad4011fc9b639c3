/*
 * Sets off an explosive when it enters a trigger whose collider layer is in _mask. Mask is
 * unchanged by OR-ing in that layer's bit only when the bit is already set.
 */
using UnityEngine;

public class Rocket : Explosive
{
	private ParticleSystem _trailParticles;

	[SerializeField]
	private LayerMask _mask;

	protected LayerMask Mask
	{
		get
		{
			return _mask;
		}
		set
		{
			_mask = value;
		}
	}

	protected virtual void OnTriggerEnter(Collider col)
	{
		if (Mask == (Mask | (1 << col.gameObject.layer)))
		{
			Explode();
		}
	}
}
