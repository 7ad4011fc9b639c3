/*
 * Holds the player's money, loaded from saved data. Gain adds without limit. Spend subtracts only
 * when the balance covers the cost, returns whether it did, and raises OnChange only on success.
 * Check runs the same test without spending, so a cost equal to the balance passes and leaves
 * zero.
 */
using System;
using UnityEngine;

public class Money : MonoBehaviour, ILoadable
{
    public int Amount { get; private set; }

    public event Action<int> OnChange;

    private void Awake()
    {
        OnChange += (int amount) => { };
    }

    public void Gain(int increase)
    {
        Amount += increase;
        OnChange(Amount);
    }

    public bool Spend(int change)
    {
        if (Amount < change)
        {
            return false;
        }
        Amount -= change;
        OnChange(Amount);
        return true;
    }

    public bool Check(int change)
    {
        return Amount < change ? false : true;
    }

    public void Load()
    {
        Amount = SaveManager.Instance.Money;
    }

    public override string ToString()
    {
        return Amount.ToString();
    }
}
