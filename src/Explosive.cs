/*
 * Base for anything that blows up. Awake finds the child Explosion and treats the first child as
 * the body. Explode marks the object exploded, triggers the explosion, hides the body and starts a
 * coroutine. The coroutine waits, shows the body again and returns the object to the pool,
 * clearing the exploded and defused flags. Spawn hides the explosion object for the next use.
 */
using System.Collections;
using UnityEngine;

public class Explosive : Round
{
	protected Explosion _explosion;

	protected Transform _body;

	protected WaitForSeconds _waitForExplosion;

	public bool HasExploded { get; protected set; }

	public bool BeenDefused { get; protected set; }

	protected virtual float ExplosionTime => 3f;

	protected virtual void Awake()
	{
		_explosion = GetComponentInChildren<Explosion>();
		_explosion.Init(this);
		// The first child must be the visible body, because Explode and the coroutine toggle it.
		_body = transform.GetChild(0);
		// Built from the virtual ExplosionTime. Subclasses that assign _waitForExplosion later, in
		// Awake or OnEnable, replace this wait.
		_waitForExplosion = new WaitForSeconds(ExplosionTime);
	}

	public virtual void Explode()
	{
		HasExploded = true;
		_explosion.Explode();
		_body.gameObject.SetActive(false);
		StartCoroutine(ExplosionCoroutine());
    }

	public virtual void Defuse()
	{
		BeenDefused = true;
	}

	public virtual void Spawn()
	{
		_explosion.gameObject.SetActive(false);
    }

	public virtual void Despawn()
	{
		HasExploded = false;
		BeenDefused = false;
		PoolManager.Despawn(gameObject);
	}

	protected virtual IEnumerator ExplosionCoroutine()
	{
		yield return _waitForExplosion;
		// The body is re-enabled before going back to the pool, so the next spawn shows it.
		_body.gameObject.SetActive(true);
		Despawn();
    }
}
