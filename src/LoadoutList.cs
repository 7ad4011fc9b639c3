/*
 * Base for a category list: the first Init lets a subclass build buttons, subscribe to its display
 * event and show the saved loadout, while later Init calls only reshow the selection.
 * PurchaseDisplayed raises a purchase, then selects what is displayed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public abstract class LoadoutList : MonoBehaviour
{
    protected bool _initialized = false;

    [SerializeField] protected GameObject _buttonPrefab;
    [SerializeField] protected Transform _content;

    public LoadoutData SelectedLoadout { get; private set; }
    public LoadoutData DisplayedLoadout { get; private set; }

    private void Awake()
    {
        Init();
    }

    public virtual bool Init()
    {
        // This is the inverse of LoadoutGraphic: it returns true only on the first call, so
        // subclasses run their setup when it returns true.
        if (_initialized)
        {
            DisplaySelected();
            return false;
        }

        _initialized = true;

        return true;
    }

    public void Display(LoadoutData type) => DisplayedLoadout = type;

    protected void CreateButtons<T>(Dictionary<string, T> dictionary)
    {
        List<LoadoutData> weaponDatas = new List<LoadoutData>();

        //Convert Values to LoadoutData type
        foreach (var item in dictionary.Values.ToList())
            weaponDatas.Add(item as LoadoutData);

        //Order by price
        weaponDatas = weaponDatas.OrderBy(o => o.Price).ToList();

        //Create buttons and initialize
        for (int i = 0; i < weaponDatas.Count; i++)
        {
            // Buttons follow ascending price, so prices 300, 100 and 200 give buttons 100, 200,
            // 300; each sibling index matches that position, which LoadoutButton.OnClick sends to
            // ScrollSnap.
            var itemObj = Instantiate(_buttonPrefab, _content);
            itemObj.GetComponent<LoadoutButton>().Init(weaponDatas[i], GetComponent<ScrollSnap>());
            itemObj.SetActive(true);
        }

        // Runs after all the buttons exist.
        GetComponent<ScrollSnap>().Init();
    }

    protected virtual void DisplaySelected()
    {
        SelectedLoadout.Display();
        // SelectedLoadout is typed LoadoutData, so this picks the general overload and only
        // OnLoadoutSelect fires.
        LoadoutManager.Select(SelectedLoadout);
    }

    protected void SelectLoadedLoadout(LoadoutData loadoutType) => SelectedLoadout = loadoutType;

    public virtual void SelectDisplayed()
    {
        SelectLoadedLoadout(DisplayedLoadout);
    }

    public virtual void PurchaseDisplayed()
    {
        LoadoutManager.Purchase(DisplayedLoadout);
        SelectDisplayed();
    }


}
