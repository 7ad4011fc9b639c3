/*
 * When its HelicopterDeathView reports the fall, drops an infantry unit on the ground. The unit
 * follows BossInfantryNavigationPath and is announced through OnInfantrySpawn.
 */
using System;
using UnityEngine;

public class BossHelicopter : Helicopter
{
    public NavigationPath BossInfantryNavigationPath;
    [SerializeField] private GameObject _bossInfantryPrefab;
        
    public event Action<Unit> OnInfantrySpawn;
    
    protected override void Awake()
    {
        base.Awake();
        OnInfantrySpawn += infantry => { };
    }
    
    protected override void Start()
    {
        // base.Start runs first because Unit.Start adds the HelicopterDeathView that the next line
        // looks up.
        base.Start();
        gameObject.GetComponent<HelicopterDeathView>().OnHelicopterFall += () => {
            SpawnBossInfantry();
        };
    }

    private void SpawnBossInfantry()
    {
        Vector3 pos = GetBodyPosition();
        // Spawn height is world y = 0, not the body's altitude.
        pos.y = 0;
        
        GameObject infantry = Instantiate(_bossInfantryPrefab, pos, Quaternion.identity);
        infantry.GetComponent<UnitAI>().NavigationPath = BossInfantryNavigationPath;
        OnInfantrySpawn.Invoke(infantry.GetComponent<Unit>());
    }
}
