/*
 * Shows the price of the displayed loadout item and hides itself once that item is owned. It
 * listens to both the display and purchase events, so buying an item hides its price at once.
 */
using RTLTMPro;
using UnityEngine;

public class LoadoutPriceText : MonoBehaviour
{
    private RTLTextMeshPro _text;
    void Awake()
    {
        _text = GetComponentInChildren<RTLTextMeshPro>(true);
        LoadoutManager.Instance.OnLoadoutDisplay += (LoadoutData type) => DisplayPrice(type);
        LoadoutManager.Instance.OnLoadoutPurchase += (LoadoutData type) => DisplayPrice(type);
    }

    private void DisplayPrice(LoadoutData type)
    {
        
        if (SaveManager.Instance.PurchasedItemDictionary[type])
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // N0 adds group separators and no decimals, for example 12,500.
        _text.text = type.Price.ToString("N0");
    }
}
