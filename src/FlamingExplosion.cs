/*
 * Spawns a pooled flame area at its position, then runs the damaging explosion.
 */
using UnityEngine;

public class FlamingExplosion : DamagedExplosion
{
    public override void Explode()
    {
        PoolManager.Spawn(PoolType.FlameArea, transform.position);
        base.Explode();
    }
}
