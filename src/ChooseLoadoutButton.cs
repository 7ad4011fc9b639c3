/*
 * Equips the loadout its LoadoutList is showing, or opens the purchase panel for it, depending on
 * whether the save marks that loadout as purchased. The button label follows the same test
 * whenever a loadout is displayed or bought, switching between the select and purchase texts.
 */
using UnityEngine;

public class ChooseLoadoutButton : ButtonComponent
{
	private LoadoutList _loadoutList;
	[SerializeField]
	private PurchasePanel _purchasePanel;
	[SerializeField]
	private MultiLanguageText _purchaseText;
	[SerializeField]
	private MultiLanguageText _selectText;
	private LocalizedText _buttonText;
	[SerializeField]
	private SFXSource _equipSound;
	[SerializeField]
	private SFXSource _buttonSound;
	protected override void Awake()
	{
		base.Awake();
		// Looks up the label once, on the first LocalizedText in this object or its children.
		_buttonText = GetComponentInChildren<LocalizedText>();
		LoadoutManager.Instance.OnLoadoutDisplay += loadoutType => {
			ChangeText(loadoutType);
		};
		LoadoutManager.Instance.OnLoadoutPurchase += loadoutType => {
			ChangeText(loadoutType);
		};
	}

	private void ChangeText(LoadoutData loadoutType)
	{
		if (SaveManager.Instance.PurchasedItemDictionary[loadoutType])
		{
			_buttonText.SetMultiLanguageText(_selectText);
		}
		else
		{
			_buttonText.SetMultiLanguageText(_purchaseText);
		}
	}
	protected override void OnClick()
	{
		SelectLoadout();
	}

	public void SetList(LoadoutList loadoutList)
	{
		_loadoutList = loadoutList;
	}

	/// <summary>
	/// _loadoutList is set only through SetList, so SetList must have run before a click;
	/// HangarPanel calls it each time it opens a list.
	/// </summary>
	public void SelectLoadout()
	{
		if(SaveManager.Instance.PurchasedItemDictionary[_loadoutList.DisplayedLoadout])
		{
			_loadoutList.SelectDisplayed();
			if (_equipSound)
				_equipSound.Play();
		}
		else
		{
			// For an unpurchased loadout the whole list goes to the panel, not only the shown
			// item, and the plain button sound plays instead of the equip sound.
			_purchasePanel.PopUp(_loadoutList);
			if (_buttonSound)
				_buttonSound.Play();
		}
	}
}
