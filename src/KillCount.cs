/*
 * Holds the player's total kill count, loaded from saved data, and raises OnChange with the new
 * total after each increase.
 */
using System;
using UnityEngine;

public class KillCount : MonoBehaviour, ILoadable
{
    public int Count { get; private set; }
    public event Action<int> OnChange;
    private void Awake()
    {
        OnChange += (int count) => { };
    }

    public void Increase(int amount)
    {
        Count += amount;
        OnChange(Count);
    }

    public void Load()
    { 
        Count = SaveManager.Instance.TotalKilled;
    }
}
