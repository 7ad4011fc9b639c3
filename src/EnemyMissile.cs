/*
 * Makes an enemy homing missile that the MissileCanvas lists while it flies. Each frame it homes
 * on its target, then places a child "Projection" point on the line from the target toward the
 * crosshair hit. If the missile strays farther than a random radius, scaled by DistanceRate, it is
 * pulled toward that point. Defusing halts all movement, and TargetFlare redirects it to a flare.
 */
using UnityEngine;

public class EnemyMissile : HomingMissile
{
	private Vector3 _vector;

	private Vector3 _onNormal;

	private Vector3 _projectionVector;

	private Transform _projection;

	protected float DistanceRate { get; set; }

	private float _radius;

	public bool TargetingFlare { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		// Created once per instance and parented to the missile, so it is reused with it from the
		// pool.
		_projection = new GameObject("Projection").transform;
		_projection.SetParent(transform);
		// Replaces the 3-second wait that base Awake built from ExplosionTime.
		_waitForExplosion = new WaitForSeconds(2.8f);
    }

	public override void Spawn()
	{
		base.Spawn();
		MissileCanvas.Instance.AddToList(this);
		// A fresh radius between 5 and 20 is drawn on each spawn.
		_radius = Random.Range(5f, 20f);
		TargetingFlare = false;
	}

	public override void Despawn()
	{
		base.Despawn();
		MissileCanvas.Instance.RemoveFromList(this);
	}

	protected override void Move()
	{
		if (BeenDefused)
		{
			return;
		}
		base.Move();
		Project();
		// Example: radius 10 and DistanceRate 0.5 pull the missile only beyond 5 units. At 8 units
		// the pull speed is 8 / 0.5 = 16 units per second.
		if (!(Vector.Distance(transform, _projection)<=_radius * DistanceRate))
		{
			transform.position = Vector3.MoveTowards(transform.position, _projection.position, Vector.Distance(transform, _projection) * Time.deltaTime / DistanceRate);
        }
	}

	private void Project()
	{
		if (!HasExploded)
		{
			_vector = transform.position - Target.position;
			_onNormal = (CrosshairRay.HitPosition - Target.position).normalized;
			// Projects the missile's offset from the target onto the unit direction from the
			// target to the crosshair hit. A NaN result falls back to the target position itself.
			_projectionVector = Vector3.Project(_vector, _onNormal);
			if (!Vector.IsNaN(_projectionVector))
			{
				_projection.position = Target.position + _projectionVector;
			}
			else
			{
				_projection.position = Target.position;
			}
			CalculateDistanceRate();
        }
	}

	private void CalculateDistanceRate()
	{
		// The ratio of the projection's distance to the crosshair's distance from the target.
		// Example: 30 and 60 give 0.5.
		DistanceRate = (_projection.position - Target.position).magnitude / (CrosshairRay.HitPosition - Target.position).magnitude;
    }

	public override void Explode()
	{
		base.Explode();
		// Removes it from the canvas on explosion too, so an exploded missile stops being listed
		// before it despawns.
		MissileCanvas.Instance.RemoveFromList(this);
	}

	public void TargetFlare(Transform target)
	{
		TargetingFlare = true;
		SetTarget(target);
	}
}
