/*
 * Broadcasts upgrade events through a scene-wide Instance and builds a lookup from upgradable type
 * to its name and icon entry. The static Upgrade method needs Instance, which this component's
 * Awake sets, so it must run after that Awake. The lookup is built from an icon matrix asset on
 * first access, and when a type appears twice the later entry wins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
    public static UpgradeManager Instance;
    public event Action<Upgradable> OnUpgrade;

    private void Awake()
    {
        Instance = this;
        OnUpgrade += (Upgradable upgradable) => { };
    }

    public static void Upgrade(Upgradable upgradable)
    {
        Instance.OnUpgrade(upgradable);
    }

    private Dictionary<UpgradableType, NameIconTuple> _iconDictionary = null;
    public Dictionary<UpgradableType, NameIconTuple> IconDictionary
    {
        get 
        {
            if (_iconDictionary == null)
            {
                var iconMatrix = Resources.Load<IconMatrix>("Data/Hangar/Upgradables/IconMatrix");
                _iconDictionary = new Dictionary<UpgradableType, NameIconTuple>();
                foreach (var item in iconMatrix.List)
                {
                    _iconDictionary[item.Type] = item;
                }
            }
            return _iconDictionary;
        }
    }
}
