/*
 * Flies a pooled bomb straight at the point given to SetDestination. It blows up on one of three
 * triggers: a height fuze over LevelBoundaries.LevelHeight, a countdown of _timeDelayFuze seconds,
 * or touching a collider on a layer in Mask. HasExploded freezes all of this until Despawn resets
 * it.
 */
using System.Collections;
using UnityEngine;

public class Bomb : Explosive
{
	[SerializeField]
	private bool _forceHeightFuze = true;

	[SerializeField]
	private float _fuzeHeight = 5f;

	[SerializeField]
	private float _speed = 350f;

	[SerializeField]
	private float _timeDelayFuze;

	protected Vector3 _target;

	private Vector3 _targetPosition;

	private float _remainingTime;

	private bool _ignited;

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

	protected override float ExplosionTime => 5f;

	private void OnEnable()
	{
		// Replaces the 5-second wait that Explosive.Awake built from ExplosionTime. Resetting the
		// countdown and _ignited here readies a reused pooled bomb for another flight.
		_waitForExplosion = new WaitForSeconds(4f);
		_remainingTime = _timeDelayFuze;
		_ignited = false;
    }

	protected override void Update()
	{
		if (HasExploded)
		{
            return;
		}
		Move();
		if (_forceHeightFuze)
		{
			// With the height fuze on, the countdown never runs. Example: LevelHeight 0 and
			// _fuzeHeight 5 explode the bomb once its y falls below 5.
			if (transform.position.y - LevelBoundaries.LevelHeight < _fuzeHeight)
			{
				Explode();
            }
            return;
		}
		_remainingTime -= Time.deltaTime;
		if (_remainingTime <= 0f)
		{
			// _ignited stops Move from steering. The reset to 10 only matters if Update runs again
			// before HasExploded, set by Explode, makes it return early.
			_remainingTime = 10f;
			_ignited = true;
			Explode();
		}
    }

	public void SetDestination(Vector3 targetPosition)
	{
		_targetPosition = targetPosition;
	}

	protected override void Move()
	{
		if (!_ignited)
		{
			transform.position = Vector3.MoveTowards(transform.position, _targetPosition, _speed * Time.deltaTime);
			transform.LookAt(_targetPosition);
        }
	}

	protected override IEnumerator ExplosionCoroutine()
	{
		_explosion.gameObject.SetActive(true);
		yield return _waitForExplosion;
		_body.gameObject.SetActive(true);
		Despawn();
    }

	protected virtual void OnTriggerEnter(Collider col)
	{
		// OR-ing in the collider's layer bit leaves Mask unchanged only when that bit is already
		// set. Example: layer 8 matches only if 256 is in Mask.
		if (Mask == (Mask | (1 << col.gameObject.layer)))
		{
			Explode();
		}
	}
}
