/*
 * Tracks the player's experience toward the next level and turns any overflow into level-ups on
 * the sibling Level component. The threshold comes from a level matrix asset that is loaded from
 * Resources on first use. Increase adds the points, converts the excess into whole levels, then
 * raises both events. Load only sets the amount and raises nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Level))]
public class Experience : MonoBehaviour, ILoadable
{
    public int Amount { get; private set; }
    /// <summary>
    /// Level 1 reads entry 0, and Min clamps any level past the table to its last entry.
    /// </summary>
    public int MaxAmount => LevelMatrix.List[Mathf.Min(LevelMatrix.List.Length - 1, Level.Amount - 1)].Experience;
    public float Percent => ((float) Amount) / MaxAmount;
    public event Action<int> OnIncrease;
    public event Action<float, int> OnPercentChange;
    private Level _level;
    private LevelMatrix _levelMatrix;

    private Level Level => _level == null ? _level = GetComponent<Level>() : _level;
    private LevelMatrix LevelMatrix => _levelMatrix == null ? _levelMatrix = Resources.Load<LevelMatrix>("Data/Player/LevelMatrix") : _levelMatrix;

    private void Awake()
    {
        // Empty handlers let Increase invoke both events without null checks.
        OnIncrease += (int amount) => { };
        OnPercentChange += (float percent, int levelCount) => { };
    }

    public void Increase(int increase)
    {
        Amount += increase;
        var levelCount = 0;
        if (Amount > MaxAmount)
        {
            // Both lines use the threshold of the level before the increase. With MaxAmount 100
            // and Amount 250, two levels are gained and 50 remains. An amount exactly equal to
            // MaxAmount does not level up.
            levelCount = Amount / MaxAmount;
            Amount = Amount % MaxAmount;
            Level.Increase(levelCount);
        }
        OnIncrease(Amount);
        OnPercentChange(Percent, levelCount);
    }

    public void Load()
    {
        Amount = SaveManager.Instance.Experience;
    }

    public override string ToString()
    {
        return Amount.ToString();
    }
}
