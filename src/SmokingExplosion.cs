/*
 * Spawns a pooled smoke area at its position, then runs the damaging explosion.
 */
using UnityEngine;

public class SmokingExplosion : DamagedExplosion
{
    public override void Explode()
    {
        PoolManager.Spawn(PoolType.SmokeArea, transform.position);
        base.Explode();
    }
}
