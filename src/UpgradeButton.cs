/*
 * Opens the upgrade purchase popup for its assigned loadout item and upgradable. It disables
 * itself and all child graphics once that upgradable is at its maximum level. The state is
 * rechecked on enable and whenever UpgradeManager reports an upgrade of the same upgradable.
 * SetLoadout swaps the targets but does not refresh the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : ButtonComponent
{
    [SerializeField] private LoadoutData _loadoutType;
    [SerializeField] private Upgradable _upgradable;

    [SerializeField] private UpgradePurchasePanel _upgradePurchasePanel;

    private Graphic[] _graphics = null;
    protected override void Awake()
    {
        base.Awake();
        // Graphics are cached once, so children added later are not toggled by Enable.
        _graphics = GetComponentsInChildren<Graphic>();
        UpgradeManager.Instance.OnUpgrade += (Upgradable upgradable) => Activate(upgradable);
    }

    void OnEnable()
    {
        Activate(_upgradable);
    }

    private void Activate(Upgradable upgradable)
    {
        // Ignores upgrades of other upgradables and does nothing while none is assigned.
        if (_upgradable == null || upgradable != _upgradable)
        {
            return;
        }
        Enable(!_upgradable.AtMaxLevel);
    }

    protected override void Enable(bool enable)
    {
        base.Enable(enable);
        foreach(var item in _graphics)
        {
            item.enabled = enable;
        }
    }

    protected override void OnClick()
    {
        AttemptUpgrade();
    }
    
    private void AttemptUpgrade()
    {
        _upgradePurchasePanel.PopUp(_loadoutType, _upgradable);
    }

    public virtual void SetLoadout(LoadoutData type, Upgradable upgradable)
    {
        _upgradable = upgradable;
        _loadoutType = type;
    }
}
