/*
 * Spawner that frees a slot whenever a spawned armed unit dies, so replacements keep appearing.
 */
using UnityEngine;

public class InfiniteSpawner : Spawner
{
    protected override GameObject SpawnUnit()
    {
        GameObject unit = base.SpawnUnit();
        unit.GetComponent<ArmedUnit>().OnDeath += (delay, weapon) =>
        {
            _livingUnitCount--;
        };
        
        return unit;
    }
}
