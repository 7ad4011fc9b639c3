/*
 * Draws one upgrade row for an Upgradable of a LoadoutData: icon, name, fill level, a back bar
 * scaled to the upgradable's range, and an upgrade button. After any upgrade event it redraws with
 * the last pair it was given.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadoutBar : MonoBehaviour
{
	[SerializeField]
	private Upgradable _upgradable;
	[SerializeField]
	private LoadoutData _loadout;
	public Image Icon;
	public LocalizedText NameText;
	public Image FillBar;
	public Image FillBarBack;
	public UpgradeButton UpgradeButton;
	private float _initialWidth;

	void Awake()
	{
		// Records the back bar's prefab width before any resize, as the base for scaling.
		_initialWidth = ((RectTransform)FillBarBack.transform).sizeDelta.x;
		if (_upgradable && _loadout)
		{
			Refresh();
		}

		UpgradeManager.Instance.OnUpgrade += upgradable => {
			Refresh();
		};
	}

	private void Refresh()
	{
		Refresh(_upgradable, _loadout);

	}

	public void Refresh(Upgradable upgradable, LoadoutData loadout)
	{
		// Returns with nothing changed when either argument is null, so the Awake and
		// upgrade-event refreshes do nothing until a pair is set.
		if(upgradable == null || loadout == null)
		{
			return;
		}
		_upgradable = upgradable;
		_loadout = loadout;

		NameText.SetMultiLanguageText(UpgradeManager.Instance.IconDictionary[upgradable.Type].MultiLanguageName);
		Icon.sprite = UpgradeManager.Instance.IconDictionary[upgradable.Type].Icon;

		FillBar.fillAmount = upgradable.Percentage;
		((RectTransform)FillBarBack.transform).sizeDelta = new Vector2(Mathf.Clamp(upgradable.Max/upgradable.MaxAmount.Value * _initialWidth * 1.75f, 100f, 387.4f), ((RectTransform)FillBarBack.transform).sizeDelta.y);
		UpgradeButton.SetLoadout(loadout, upgradable);
		// The upgrade button shows only for a purchased loadout whose upgradable is not at max
		// level.
		if (SaveManager.Instance.PurchasedItemDictionary[loadout] && !upgradable.AtMaxLevel)
		{
			UpgradeButton.gameObject.SetActive(true);
		}
		else
		{
			UpgradeButton.gameObject.SetActive(false);
		}
		// Reactivates itself, because LoadoutBars hides every bar before refreshing.
		gameObject.SetActive(true);
	}

}
