/*
 * One entry in a loadout list, showing a loadout's name, sprite, category title and a lock until
 * purchased. Init wires it to LoadoutManager: select events move the tick, display and select
 * events restyle the background, and purchase events drop the lock. Handlers ignore loadouts of
 * another runtime type, so buttons in one list never react to another category. Clicking sets the
 * ScrollSnap target to this button's sibling index.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;

public class LoadoutButton : ButtonComponent
{
    /// <summary>
    /// Set only by Init; OnClick checks for null in case Init never ran.
    /// </summary>
    private ScrollSnap _scrollSnap;
    [HideInInspector] public LoadoutData WeaponData;

    [SerializeField] private Image _tickImage;
    [SerializeField] private Image _lockImage;
    [SerializeField] private Image _backgroundImage;
    [SerializeField] private Image _image;

    [SerializeField] private Sprite _selectedHighlightBG;
    [SerializeField] private Sprite _HighlightBG;
    [SerializeField] private Sprite _selectedBG;
    [SerializeField] private Sprite _BG;
    [SerializeField] private RTLTextMeshPro _textPro;
    [SerializeField] private LocalizedText _titleText;

    public void Init(LoadoutData type , ScrollSnap scrollSnap)
    {
        _scrollSnap = scrollSnap;

        WeaponData = type;

        _tickImage.gameObject.SetActive(false);
        // The lock shows while the saved purchase flag for this loadout is false.
        _lockImage.gameObject.SetActive(!SaveManager.Instance.PurchasedItemDictionary[type]);
        _textPro.text = type.Name;
        _image.sprite = type.Sprite;

        _titleText.SetMultiLanguageText(WeaponData.LoadoutType.Name);

        // Each Init call adds another set of these handlers.
        LoadoutManager.Instance.OnLoadoutSelect += (loadout) => AttemptTick(loadout);
        LoadoutManager.Instance.OnLoadoutDisplay += (loadout) => AttemptHighlight(loadout);

        LoadoutManager.Instance.OnLoadoutPurchase += (loadout) => AttemptUnlock(loadout);
    }

    protected override void OnClick()
    {
        if (_scrollSnap != null)
            _scrollSnap.SetTargetIndex(transform.GetSiblingIndex());
    }

    public void Display() => WeaponData.Display();

    private void AttemptHighlight(LoadoutData type)
    {
        if (type.GetType() != WeaponData.GetType()) return;
        ChangeBackground(type);

    }

    private void AttemptUnlock(LoadoutData type)
    {
        if (type == WeaponData)
            _lockImage.gameObject.SetActive(false);
    }

    private void AttemptTick(LoadoutData type)
    {
        if (type.GetType() != WeaponData.GetType()) return;

        // Only the button whose data was selected keeps its tick; every other button of the same
        // type clears it.
        _tickImage.gameObject.SetActive(type == WeaponData);

        ChangeBackground(type);
    }

    private void ChangeBackground(LoadoutData type)
    {
        // activeInHierarchy is also false under an inactive parent, which falls through to the
        // unticked sprites.
        if (_tickImage.gameObject.activeInHierarchy)
        {
            _backgroundImage.sprite = type == WeaponData ? _selectedHighlightBG : _selectedBG;
            _backgroundImage.color = type == WeaponData ? Color.white : new Color(0.3f, 0.3f, 0.3f);
        }
        else
        {
            _backgroundImage.sprite = type == WeaponData ? _HighlightBG : _BG;
            _backgroundImage.color = type == WeaponData ? Color.white : new Color(0.1f, 0.1f, 0.1f);
        }
    }
}
