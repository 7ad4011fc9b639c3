/*
 * Shows the assigned upgradable's PrevAmount, refreshed on every upgrade event whichever
 * upgradable changed; Load sets the same text.
 */
using UnityEngine;
using TMPro;

public class UpgradableText : TextComponent, ILoadable
{
    [SerializeField] private Upgradable _upgradable;

    protected override void Awake()
    {
        base.Awake();
        // UpgradeManager.Instance must be set by the time this Awake runs.
        UpgradeManager.Instance.OnUpgrade += (upgradable) => Change();
    }

    private void Change()
    {
        SetText(_upgradable.PrevAmount.ToString());
    }

    public void Load()
    {
        SetText(_upgradable.PrevAmount.ToString());
    }
}
