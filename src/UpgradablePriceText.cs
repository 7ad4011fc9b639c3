/*
 * Shows the assigned upgradable's price, refreshed on every upgrade event regardless of which
 * upgradable changed.
 */
using UnityEngine;
using TMPro;

public class UpgradablePriceText : TextComponent , ILoadable
{
    [SerializeField] private Upgradable _upgradable;

    protected override void Awake()
    {
        base.Awake();
        UpgradeManager.Instance.OnUpgrade += (upgradable) => Change();
    }

    private void Change()
    {
        // N0 adds group separators and drops decimals, so 12345 becomes 12,345 in en-US.
        SetText(_upgradable.Price.ToString("N0"));
    }

    public void Load()
    {
        SetText(_upgradable.Price.ToString("N0"));
    }
}
