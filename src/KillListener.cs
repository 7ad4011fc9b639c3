using System;
using UnityEngine;

/// <summary>
/// Counts the enemies killed in this mission and adds each kill to the player's total.
/// </summary>
public class KillListener : MonoBehaviour
{
    public static KillListener Instance;

    public event Action<int> OnUnitKill;

    private int _killCount;

    private void Awake()
    {
        Instance = this;
        OnUnitKill += (int count) => { };
    }

    /// <summary>
    /// Every unit of the scene is listed by now; later ones are announced by the unit manager.
    /// </summary>
    private void Start()
    {
        foreach (var enemy in UnitManager.EnemyList)
        {
            Listen(enemy);
        }
        if (UnitManager.Instance)
        {
            UnitManager.Instance.EnemyAddedEvent += Listen;
        }
    }

    private void Listen(Unit enemy)
    {
        enemy.OnDeath += (delay, weapon) => Kill();
    }

    private void Kill()
    {
        _killCount++;
        OnUnitKill(_killCount);
        if (Player.Instance)
        {
            Player.Instance.KillCount.Increase(1);
        }
    }
}
