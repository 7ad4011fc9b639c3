/*
 * Death view that also explodes: Awake spawns an Explosion prefab as a child at the body's local
 * position, and Die starts the base darken-and-sink, then detonates it.
 */
using UnityEngine;

public class ExplosiveDeathView : DeathView
{
    Explosion _explosion;
    protected override void Awake()
    {
        base.Awake();
        InitExplosion();
    }

    void InitExplosion()
    {
        GameObject pivot = Instantiate(Resources.Load<GameObject>("Prefabs/Explosion"), transform);
        pivot.transform.localPosition = _actor.Body.localPosition;
        // The scale factor is never below 1; an actor 16 units tall doubles the explosion's scale.
        pivot.transform.localScale *= Mathf.Max(1, _size / 8);
        _explosion = pivot.GetComponent<Explosion>();
    }

    protected override void Die(float delay)
    {
        base.Die(delay);
        _explosion.Explode();
    }

    protected void ResetExplosionPosition()
    {
        _explosion.transform.localPosition = _actor.Body.localPosition;
    }
}
