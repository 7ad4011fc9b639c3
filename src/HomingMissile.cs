/*
 * Base for all homing missiles. Each frame Move steps at _speed toward the first live target, or
 * toward its last known position once the target is gone. A fail-safe timer, reset on enable from
 * _baseFailSafeTimer, explodes the missile when it runs out. Init copies the targets and spawns
 * the missile, and Explode clears the list.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class HomingMissile : Rocket
{
	[SerializeField]
	protected float _speed = 500f;

	protected List<Transform> _targets;

	protected Vector3 _targetPosition;

	protected float _baseFailSafeTimer = 20f;

	private float _innerTimer;

	protected override float ExplosionTime => 3f;

	protected virtual Transform Target
	{
		get
		{
			// Unity's overloaded != also treats destroyed objects as null here.
			if (_targets != null && _targets.Count > 0 && _targets[0] != null)
			{
				return _targets[0];
			}
			return null;
		}
	}

	protected virtual void OnEnable()
	{
		_innerTimer = _baseFailSafeTimer;
	}

	protected override void Update()
	{
		base.Update();
		InnerTimerUpdate();
	}

	private void InnerTimerUpdate()
	{
		// A timer at or below zero has already fired, so Explode runs only once per enable. By
		// default that is 20 s after spawning.
		if (_innerTimer <= 0f)
		{
			return;
		}
		_innerTimer -= Time.deltaTime;
		if (_innerTimer <= 0f)
		{
			Explode();
		}
	}

	public virtual void Init(List<Transform> targets)
	{
		SetTargets(targets);
		Spawn();
    }

	protected virtual void SetTargets(List<Transform> targets)
	{
		// The list is copied, so Explode's Clear never empties the launcher's own list.
		_targets = new List<Transform>(targets);
	}

	public virtual void SetTarget(Transform target)
	{
		_targets = new List<Transform>();
		_targets.Add(target);
	}

	public override void Explode()
	{
		base.Explode();
		if (_targets != null)
		{
			_targets.Clear();
		}
	}

	protected override void Move()
	{
		if (Target)
		{
			_targetPosition = Target.position;
		}
		// With no target ever set, _targetPosition stays at its default of Vector3.zero.
		transform.position = Vector3.MoveTowards(transform.position, _targetPosition, _speed * Time.deltaTime);
		transform.LookAt(_targetPosition);
    }
}
