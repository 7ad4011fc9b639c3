/*
 * Draws a pooled tracer from start to target at BULLET_SPEED units per second. The coroutine
 * slides both line ends each frame and despawns the object when done.
 */
using System.Collections;
using UnityEngine;

public class LineRenderedBullet : MonoBehaviour, IRenderedFire
{
	private const float BULLET_SPEED = 2000f;

	protected LineRenderer _lineRenderer;

	protected virtual void Awake()
	{
		_lineRenderer = GetComponent<LineRenderer>();
	}

	public virtual void Fire(Vector3 start, Vector3 target)
	{
		StartCoroutine(AsyncProjectile(start, target));
	}

	private IEnumerator AsyncProjectile(Vector3 start, Vector3 target)
	{
		// Example: 500 units gives 0.25 s. If start equals target, the timer is 0 and the loop,
		// with its division, is skipped.
		float timer = Vector3.Distance(start, target) / BULLET_SPEED;
		float maxTimer = timer;
		while (timer > 0f)
		{
			_lineRenderer.SetPosition(1, Vector3.Lerp(start, target, (maxTimer - timer) / maxTimer));
			// Point 0 starts halfway and point 1 at start, both ending at target. So the segment
			// shrinks from half the distance to nothing, e.g. 0.5–0.75 midway.
			_lineRenderer.SetPosition(0, Vector3.Lerp(start, target, (maxTimer - timer * 0.5f) / maxTimer));
			timer -= Time.deltaTime;
			yield return null;
		}
		PoolManager.Despawn(gameObject);
    }
}
