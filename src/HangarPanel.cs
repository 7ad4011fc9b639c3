/*
 * Runs the hangar tab, which switches between a main view and a loadout view that shows one of
 * four LoadoutLists. List buttons report a LoadoutListType. Opening a list resets both views,
 * initializes the shared image and bars, points the choose button at that list, then initializes
 * and shows it. Closing the loadout panel and opening the tab both return to the main view with
 * every list hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class HangarPanel : TabbedPanel
{
	private List<LoadoutListButton> _loadoutButtons;
	[SerializeField]
	private LoadoutPanel _loadoutPanel;
	[SerializeField]
	private Transform _mainPanel;
	private LoadoutImage _loadoutImage;
	private LoadoutBars _loadoutBars;
	private ChooseLoadoutButton _chooseButton;
	[SerializeField]
	private LoadoutList _cannonList;
	[SerializeField]
	private LoadoutList _missileList;
	[SerializeField]
	private LoadoutList _bombList;
	[SerializeField]
	private LoadoutList _droneList;
	private Dictionary<LoadoutListType, LoadoutList> _listDictionary;

	private void Awake()
	{
		// The lookups include inactive children, because the loadout view can be hidden when Awake
		// runs.
		_loadoutButtons = new List<LoadoutListButton>(GetComponentsInChildren<LoadoutListButton>(true));
		_loadoutImage = GetComponentInChildren<LoadoutImage>(true);
		_loadoutBars = GetComponentInChildren<LoadoutBars>(true);
		_chooseButton = GetComponentInChildren<ChooseLoadoutButton>(true);
		foreach (var button in _loadoutButtons)
		{
			button.OnListButtonClick += loadoutType => {
				OpenLoadoutList(loadoutType);
			};
		}

		InitDictionary();

	}

	private void InitDictionary()
	{
		_listDictionary = new Dictionary<LoadoutListType, LoadoutList>();
		_listDictionary[LoadoutListType.Cannon] = _cannonList;
		_listDictionary[LoadoutListType.Missile] = _missileList;
		_listDictionary[LoadoutListType.Bomb] = _bombList;
		_listDictionary[LoadoutListType.Drone] = _droneList;

		// A close raised by the loadout panel hides the lists and brings back the main view.
		_loadoutPanel.OnClose += CloseLoadoutLists;
	}

	private void OpenLoadoutList(LoadoutListType loadoutType)
	{
		// Hides every list first, so only the chosen one ends up active. The main panel it
		// reactivates is hidden again on the next line.
		CloseLoadoutLists();
		_mainPanel.gameObject.SetActive(false);
		_loadoutPanel.gameObject.SetActive(true);
		_loadoutImage.Init();
		// LoadoutBars.Init returns early after its first run, so opening lists again adds no more
		// bars.
		_loadoutBars.Init();
		// The choose button gets its list before the list is initialized and shown.
		_chooseButton.SetList(_listDictionary[loadoutType]);
		_listDictionary[loadoutType].Init();
		_listDictionary[loadoutType].gameObject.SetActive(true);
	}

	private void CloseLoadoutLists()
	{
		_mainPanel.gameObject.SetActive(true);
		_loadoutPanel.gameObject.SetActive(false);
		foreach (var listEntry in _listDictionary)
		{
			listEntry.Value.gameObject.SetActive(false);
		}
	}
	public override void OpenPanel()
	{
		base.OpenPanel();
		CloseLoadoutLists();
	}

	public override void ClosePanel()
	{
		base.ClosePanel();
	}
}
