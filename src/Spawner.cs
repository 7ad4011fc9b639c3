/*
 * On a timer, instantiates _unitPrefab here, assigns it NavigationPath and raises OnSpawn. The
 * number of counted units is capped at _unitStackCount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public event Action<Unit> OnSpawn;

    public NavigationPath NavigationPath;
    [SerializeField] private int _unitStackCount = 5;
    [SerializeField] protected GameObject _unitPrefab;
    [SerializeField] private float _spawnTime = 5f;
    [SerializeField] private float _spawnDelay;

    private List<GameObject> _unitStack;

    protected int _livingUnitCount = 0;
    private float _spawnTimer;

    void Awake()
    {
        // The first spawn waits _spawnTime plus _spawnDelay; for example, 5 and 2 give spawns at 7
        // s, 12 s and so on.
        _spawnTimer = _spawnTime + _spawnDelay;
        OnSpawn += unit => { };
    }

    private void Update()
    {
        _spawnTimer -= Time.deltaTime;

        // The timer keeps falling while the count is at the cap, so when a subclass lowers the
        // count the next unit appears at once. In Spawner itself the count only rises.
        if (_livingUnitCount < _unitStackCount && _spawnTimer < 0)
        {
            SpawnUnit();
            _livingUnitCount++;
            _spawnTimer = _spawnTime;
        }
    }

    protected virtual GameObject SpawnUnit()
    {
        GameObject unit = Instantiate(_unitPrefab, transform.position, Quaternion.identity);
        unit.GetComponent<UnitAI>().NavigationPath = NavigationPath;
        OnSpawn.Invoke(unit.GetComponent<Unit>());
        return unit;
    }
}
