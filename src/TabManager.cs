/*
 * Switches between the Hangar and Missions panels with their buttons, and separately between the
 * Profile and Settings panels. Dictionaries built in Awake map each enum value to a panel or
 * button set in the Inspector. A switch closes or deactivates every entry, then opens or activates
 * the chosen one. Main-tab switches also record CurrentTab and raise OnSwitchTab, and Awake opens
 * Missions at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum TabType {
    Hangar, Missions
}

public enum SecondaryTabType {
    Profile, Settings,
}

public class TabManager : MonoBehaviour {
    public static TabManager Instance;

    public TabType CurrentTab;

    [SerializeField]
    private TabbedPanel _missionsPanel;
    [SerializeField]
    private TabbedPanel _hangarPanel;
    [SerializeField]
    private TabButton _missionsButton;
    [SerializeField]
    private TabButton _hangarButton;
    [SerializeField]
    private TabbedPanel _profilePanel;
    [SerializeField]
    private TabbedPanel _settingsPanel;

    private Dictionary<TabType, TabbedPanel> _tabDictionary;
    private Dictionary<SecondaryTabType, TabbedPanel> _secondaryTabDictionary;
    private Dictionary<TabType, TabButton> _tabButtonDictionary;

    public event Action<TabType> OnSwitchTab;

    private void Awake() {
        Instance = this;

        InitializeDictionary();

        // The empty handler lets SwitchTab raise the event without a null check, even during this
        // Awake.
        OnSwitchTab += (TabType tab) => { };
        // Runs during Awake, so the panels and buttons get their first state before their own
        // Start.
        SwitchTab(TabType.Missions);
    }

    private void InitializeDictionary() {
        _tabDictionary = new Dictionary<TabType, TabbedPanel> {
            [TabType.Hangar] = _hangarPanel,
            [TabType.Missions] = _missionsPanel,
        };
        _tabButtonDictionary = new Dictionary<TabType, TabButton> {
            [TabType.Hangar] = _hangarButton,
            [TabType.Missions] = _missionsButton,
        };
        _secondaryTabDictionary = new Dictionary<SecondaryTabType, TabbedPanel> {
            [SecondaryTabType.Profile] = _profilePanel,
            [SecondaryTabType.Settings] = _settingsPanel,
        };
    }

    public void SwitchTab(TabType type) {
        // Closing everything before opening matters: in the reverse order this loop would also
        // close the chosen panel.
        foreach (KeyValuePair<TabType, TabbedPanel> pair in _tabDictionary) {
            pair.Value.ClosePanel();
        }
        _tabDictionary[type].OpenPanel();

        foreach (KeyValuePair<TabType, TabButton> pair in _tabButtonDictionary) {
            pair.Value.Deactivate();
        }
        _tabButtonDictionary[type].Activate();

        // CurrentTab is set before the event fires, so listeners that read it see the new tab.
        CurrentTab = type;
        OnSwitchTab(CurrentTab);
    }

    /// <summary>
    /// Secondary tabs change panels only: no buttons, no CurrentTab and no event.
    /// </summary>
    public void SwitchSecondaryTab(SecondaryTabType type) {
        foreach (KeyValuePair<SecondaryTabType, TabbedPanel> pair in _secondaryTabDictionary) {
            pair.Value.ClosePanel();
        }
        _secondaryTabDictionary[type].OpenPanel();
    }
}
