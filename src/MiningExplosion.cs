/*
 * Spawns a pooled mine at its position and calls its Spawn, then explodes normally.
 */
using UnityEngine;

public class MiningExplosion : Explosion
{
    public override void Explode()
    {
        var mine = PoolManager.Spawn(PoolType.Mine, transform.position);
        mine.GetComponent<Explosive>().Spawn();
        base.Explode();
    }
}
