/*
 * Holds the player's level, loaded from saved data. StartLevel keeps the loaded value so the
 * experience bar can count up from it. Increase adds levels without a cap and raises OnLevelUp
 * with the new total.
 */
using System;
using UnityEngine;

public class Level : MonoBehaviour, ILoadable
{
    public int Amount { get; private set; }
    public event Action<int> OnLevelUp;
    public int StartLevel { get; private set; }

    private void Awake()
    {
        OnLevelUp += (int level) => { };
    }

    public void Increase(int increase)
    {
        Amount += increase;
        OnLevelUp(Amount);
    }

    public void Load()
    {
        Amount = SaveManager.Instance.Level;
        StartLevel = Amount;
    }

    public override string ToString()
    {
        return Amount.ToString();
    }
}
