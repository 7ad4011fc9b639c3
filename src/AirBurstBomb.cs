/*
 * Delays the explosion of a bomb. Explode hides the body without calling the base Explode, so the
 * Explosion's own Explode never runs. The coroutine waits _initialDelay, shows the explosion
 * object, waits again, restores the body and despawns.
 */
using System.Collections;
using UnityEngine;

public class AirBurstBomb : Bomb
{
	[SerializeField]
	private float _initialDelay = 0.4f;

	[SerializeField]
	private float _timeBetween = 0.1f;

	public float InitialDelay => _initialDelay;

	public float TimeBetweenExplosions => _timeBetween;

	public override void Explode()
	{
		// Setting HasExploded stops Bomb.Update from moving the bomb or re-checking its fuzes
		// during the delay.
		HasExploded = true;
		_body.gameObject.SetActive(false);
		StartCoroutine(ExplosionCoroutine());
	}

	protected override IEnumerator ExplosionCoroutine()
	{
		yield return new WaitForSeconds(_initialDelay);
		_explosion.gameObject.SetActive(true);
		yield return _waitForExplosion;
		_body.gameObject.SetActive(true);
		Despawn();
    }
}
