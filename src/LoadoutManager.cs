/*
 * Central event hub for the loadout screen, reached through the static Instance set in Awake. Each
 * typed Display or Select raises its category event first, then the general OnLoadoutDisplay or
 * OnLoadoutSelect, so category handlers run before general ones. Select(LoadoutData) raises only
 * the general event, and Purchase raises OnLoadoutPurchase. The argument's compile-time type
 * decides which overload runs.
 */
using UnityEngine;

public class LoadoutManager : MonoBehaviour
{
    /// <summary>
    /// Null until Awake runs; every static method here dereferences it.
    /// </summary>
    public static LoadoutManager Instance;

    public event System.Action<DroneData> OnDroneDisplay;
    public event System.Action<CannonData> OnCannonDisplay;
    public event System.Action<MissileData> OnMissileDisplay;

    public event System.Action<BombData> OnBombDisplay;
    public event System.Action<LoadoutData> OnLoadoutDisplay;

    public event System.Action<DroneData> OnDroneSelect;
    public event System.Action<CannonData> OnCannonSelect;
    public event System.Action<MissileData> OnMissileSelect;

    public event System.Action<BombData> OnBombSelect;
    public event System.Action<LoadoutData> OnLoadoutSelect;

    public event System.Action<LoadoutData> OnLoadoutPurchase;

    private void Awake()
    {
        // Empty handlers make each event non-null, so the static methods can raise them without a
        // null check.
        Instance = this;

        OnDroneDisplay += (DroneData type) => {};
        OnCannonDisplay += (CannonData type) => {};
        OnMissileDisplay += (MissileData type) => {};

        OnBombDisplay += (BombData type) => {};
        OnLoadoutDisplay += (LoadoutData type) => {};

        OnDroneSelect += (DroneData type) => {};
        OnCannonSelect += (CannonData type) => {};
        OnMissileSelect += (MissileData type) => {};

        OnBombSelect += (BombData type) => {};
        OnLoadoutSelect += (LoadoutData type) => {};

        OnLoadoutPurchase += (LoadoutData type) => {};
    }

    public static void Display(DroneData droneData)
    {
        // Order matters: the category event runs before OnLoadoutDisplay.
        Instance.OnDroneDisplay(droneData);

        Instance.OnLoadoutDisplay(droneData);
    }

    public static void Display(CannonData cannonData)
    {
        Instance.OnCannonDisplay(cannonData);

        Instance.OnLoadoutDisplay(cannonData);
    }

    public static void Display(MissileData missileData)
    {
        Instance.OnMissileDisplay(missileData);

        Instance.OnLoadoutDisplay(missileData);
    }

    public static void Display(BombData bombData)
    {
        Instance.OnBombDisplay(bombData);

        Instance.OnLoadoutDisplay(bombData);
    }

    public static void Select(LoadoutData loadoutData)
    {
        // No category event fires here; a DroneData passed as LoadoutData reaches only
        // OnLoadoutSelect.
        Instance.OnLoadoutSelect(loadoutData);
    }

    public static void Select(DroneData droneData)
    {
        Instance.OnDroneSelect(droneData);

        Instance.OnLoadoutSelect(droneData);
    }

    public static void Select(CannonData cannonData)
    {
        Instance.OnCannonSelect(cannonData);

        Instance.OnLoadoutSelect(cannonData);
    }

    public static void Select(MissileData missileData)
    {
        Instance.OnMissileSelect(missileData);

        Instance.OnLoadoutSelect(missileData);
    }

    public static void Select(BombData bombData)
    {
        Instance.OnBombSelect(bombData);

        Instance.OnLoadoutSelect(bombData);
    }

    public static void Purchase(LoadoutData loadoutData)
    {
        // Raises the event only; nothing here records the purchase.
        Instance.OnLoadoutPurchase(loadoutData);
    }


}
