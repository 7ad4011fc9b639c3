/*
 * Confirmation dialog for buying the loadout a LoadoutList is showing. PopUp fills in its name,
 * sprite and price and keeps the list, and Accept then spends the price, either opening the
 * insufficient-funds panel or purchasing, playing a sound and closing.
 */
using RTLTMPro;
using UnityEngine;
using UnityEngine.UI;

public class PurchasePanel : MonoBehaviour
{
    RTLTextMeshPro _nameText = null;
    RTLTextMeshPro _priceText = null;
    Button _cancelButton = null;
    Button _acceptButton = null;
    Image _loadoutImage = null;
    bool _initialized = false;
    LoadoutList _loadoutList = null;
    [SerializeField] private SFXSource _purchaseSound;
    [SerializeField] private Transform _insufficientFundsPanel;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Runs once. PopUp calls it too, so the fields are set even if PopUp comes before Awake.
    /// </summary>
    private bool Init()
    {
        if (_initialized)
        {
            return false;
        }
        else
        {
            _initialized = true;
            // Children are matched by hierarchy order, inactive ones included, so reordering them
            // changes which button cancels or accepts.
            _cancelButton = GetComponentsInChildren<Button>(true)[0];
            _acceptButton = GetComponentsInChildren<Button>(true)[1];
            _nameText = GetComponentsInChildren<RTLTextMeshPro>(true)[0];
            _priceText = GetComponentsInChildren<RTLTextMeshPro>(true)[1];
            _loadoutImage = GetComponentsInChildren<Image>(true)[2];

            _cancelButton.onClick.AddListener(() => ClosePanel());
            _acceptButton.onClick.AddListener(() => Accept());

            return true;
        }
    }

    private void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    private void Accept()
    {
        // If the price can't be spent, the dialog stays open so the player can still cancel.
        if (!Player.Instance.Money.Spend(_loadoutList.DisplayedLoadout.Price))
        {
            _insufficientFundsPanel.gameObject.SetActive(true);
            return;
        }

        _loadoutList.PurchaseDisplayed();
        _purchaseSound.Play();
        ClosePanel();
    }

    public void PopUp(LoadoutList loadoutList)
    {
        Init();
        gameObject.SetActive(true);
        _nameText.text = loadoutList.DisplayedLoadout.Name;
        _loadoutImage.sprite = loadoutList.DisplayedLoadout.Sprite;
        // "N0" gives 12500 as "12,500" under a comma-grouping culture.
        _priceText.text = loadoutList.DisplayedLoadout.Price.ToString("N0");
        _loadoutList = loadoutList;
    }
}
