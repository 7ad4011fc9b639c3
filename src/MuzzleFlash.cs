/*
 * Activates muzzle-flash particles only for the plain line-bullet rifle. Each frame they are shown
 * while the rifle reports Firing().
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
	[SerializeField]
	private UAVRifle _rifle;

	private bool _flashOpen;

	[SerializeField]
	private Transform _particles;

	private void Start()
	{
		gameObject.SetActive(_rifle.RenderedBullet == PoolType.LineRenderedBullet);
	}

	private void Update()
	{
		if (_rifle.Firing() && !_flashOpen)
		{
			_flashOpen = true;
		}
		else if (!_rifle.Firing() && _flashOpen)
		{
			_flashOpen = false;
		}
		Fire();
	}

	private void Fire()
	{
		_particles.gameObject.SetActive(_flashOpen);
    }
}
