using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the living enemies of the scene. The list is static because units register from their own
/// Awake, which may run before this manager's.
/// </summary>
public class UnitManager : MonoBehaviour
{
    public static UnitManager Instance;

    public static List<Unit> EnemyList { get; } = new List<Unit>();

    public event Action<Unit> EnemyAddedEvent;

    private void Awake()
    {
        Instance = this;
        EnemyAddedEvent += (Unit unit) => { };
        // Units of a scene that was unloaded are destroyed but still listed.
        EnemyList.RemoveAll(unit => !unit);
    }

    /// <summary>
    /// Only enemies are listed; each leaves the list when it dies.
    /// </summary>
    public static void AddToList(Unit unit)
    {
        if (!unit.IsEnemy) return;

        EnemyList.RemoveAll(enemy => !enemy);
        EnemyList.Add(unit);
        unit.OnDeath += (delay, weapon) => EnemyList.Remove(unit);
        if (Instance)
        {
            Instance.EnemyAddedEvent(unit);
        }
    }
}
