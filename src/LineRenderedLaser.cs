/*
 * Shows laser particles for the rifle. The object stays active only while the rifle's rendered
 * bullet is the laser type. Each frame, _laserOpen mirrors the rifle's Firing() and Fire applies
 * it to both particle objects.
 */
using UnityEngine;

public class LineRenderedLaser : MonoBehaviour, ILoadable
{
	[SerializeField]
	private UAVRifle _rifle;

	private bool _laserOpen;

	[SerializeField]
	private Transform _laserHitParticles;

	[SerializeField]
	private Transform _allParticles;

	private void Awake()
	{
		_laserOpen = false;
	}

	private void Start()
	{
		gameObject.SetActive(_rifle.RenderedBullet == PoolType.LineRenderedLaser);
	}

	private void Update()
	{
		// The two branches together set _laserOpen to the current Firing() value.
		if (_rifle.Firing() && !_laserOpen)
		{
			_laserOpen = true;
		}
		else if (!_rifle.Firing() && _laserOpen)
		{
			_laserOpen = false;
		}
		Fire();
	}

	private void Fire()
	{
		_allParticles.gameObject.SetActive(_laserOpen);
		_laserHitParticles.gameObject.SetActive(_laserOpen);
	}

	public void Load()
	{
		// Reads UAVRifle.Instance's weapon data rather than the serialized _rifle that Start used.
		gameObject.SetActive((UAVRifle.Instance.WeaponData as CannonData).LineRenderedBullet == PoolType.LineRenderedLaser);
    }
}
