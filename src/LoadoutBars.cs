/*
 * Keeps three LoadoutBar instances made from a prefab. Whenever a loadout is displayed or
 * purchased, it shows one bar per upgradable of that loadout, up to three. Init is guarded, so
 * calls from Awake and HangarPanel create the bars once.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadoutBars : MonoBehaviour
{
	[SerializeField]
	private GameObject _barPrefab;

	private List<LoadoutBar> _barList;

	private bool _initialized;

	void Awake()
	{
		Init();

	}

	public void Init()
	{
		if(_initialized)
		{
			return;
		}
		_initialized = true;
		_barList = new List<LoadoutBar>();
		for (int i = 0; i < 3; i++)
		{
			var newBarObject = Instantiate(_barPrefab, this.transform);
			newBarObject.SetActive(true);
			var newUpgradeBar = newBarObject.GetComponent<LoadoutBar>();
			_barList.Add(newUpgradeBar);
		}
		LoadoutManager.Instance.OnLoadoutDisplay += loadoutType => {
			Refresh(loadoutType);
		};
		LoadoutManager.Instance.OnLoadoutPurchase += loadoutType => {
			Refresh(loadoutType);
		};
	}

	private LoadoutData _loadoutType;

	private void Refresh(LoadoutData type)
	{
		if (type == null)
		{
			return;
		}
		_loadoutType = type;
		// Hides all bars and then refreshes the first min(count, 3), which reactivate themselves.
		// For example, two upgradables leave the third bar hidden.
		foreach (var upgradableBar in _barList)
		{
			upgradableBar.gameObject.SetActive(false);
		}

		for (int i = 0; i < type.UpgradableList.Count && i < 3; i++)
		{
			_barList[i].Refresh(type.UpgradableList[i], type);
		}
	}
}
