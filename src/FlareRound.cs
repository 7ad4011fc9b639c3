/*
 * Sends a homing flare after the enemy missile it was aimed at. Touching a collider in Mask
 * explodes the flare through Rocket and hides its model. If that collider is an EnemyMissile, the
 * flare also defuses and explodes it. Its model is re-shown on every reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlareRound : HomingMissile
{
	private Renderer _model;

	private EnemyMissile _targetEnemyMissile;

	protected override float ExplosionTime => 3f;

	protected override void Awake()
	{
		base.Awake();
		// Child 0 is also the body that Explosive hides. The speed is set after base.Awake and
		// overrides the serialized value.
		_model = transform.GetChild(0).GetComponent<MeshRenderer>();
		_speed = 400f;
	}

	protected override void Update()
	{
		base.Update();
		// Goes off once if its missile goes off first, so no flare is left flying.
		if (_targetEnemyMissile && _targetEnemyMissile.HasExploded && !HasExploded)
		{
			Explode();
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Explode hides the model, so a pooled flare shows it again when re-enabled.
		_model.enabled = true;
	}

	private void OnDisable()
	{
		// Cleared so a reused flare cannot react to the missile from its previous flight.
		_targetEnemyMissile = null;
	}

	protected override void SetTargets(List<Transform> targets)
	{
		base.SetTargets(targets);
		if (targets != null && targets.Count > 0)
		{
			// Only the first entry is tracked. A target without EnemyMissile leaves null, which
			// the Update check skips.
			_targetEnemyMissile = targets[0].GetComponent<EnemyMissile>();
		}
	}

	public override void SetTarget(Transform target)
	{
		base.SetTarget(target);
		_targetEnemyMissile = target.GetComponent<EnemyMissile>();
	}

	protected override void OnTriggerEnter(Collider col)
	{
		if (Mask == (Mask | (1 << col.gameObject.layer)))
		{
			base.OnTriggerEnter(col);
			_model.enabled = false;
			if (col.GetComponent<EnemyMissile>())
			{
				// Defused first, so EnemyMissile.Move stops at once while its explosion plays.
				col.GetComponent<EnemyMissile>().Defuse();
				col.GetComponent<EnemyMissile>().Explode();
			}
		}
	}

	public override void Explode()
	{
		base.Explode();
		_model.enabled = false;
	}
}
