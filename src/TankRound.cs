/*
 * Fires a shell through IRenderedFire. Fire places it at start, stores the end point and spawns
 * it. Move steps toward the end at _speed and explodes on arrival.
 */
using UnityEngine;

public class TankRound : Explosive, IRenderedFire
{
	[SerializeField]
	private float _speed = 100f;

	private Vector3 _targetPosition;

	public void Fire(Vector3 start, Vector3 end)
	{
		transform.position = start;
		_targetPosition = end;
		Spawn();
	}

	protected override void Move()
	{
		base.Move();
		transform.position = Vector3.MoveTowards(transform.position, _targetPosition, Time.deltaTime * _speed);
		// MoveTowards lands exactly on the target once it is within one step, so the distance
		// becomes zero on arrival.
		if (Float.Approximately(Vector3.Distance(transform.position, _targetPosition), 0f))
		{
			Explode();
		}
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(_targetPosition, 0.1f);
	}
}
