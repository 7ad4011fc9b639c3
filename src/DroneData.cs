/*
 * Asset for a drone item. Init calls the base, which creates an empty upgradable list, then
 * appends armor, flares and max weapons in that order.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Drone", menuName = "Hangar/Drone", order = 1)]
public class DroneData : LoadoutData
{
    public override string Type => "Drone";
    public IntUpgradable Armor;
    public IntUpgradable Flares;
    public IntUpgradable MaxWeapons;

    public override void Init()
    {
        base.Init();
        UpgradableList.Add(Armor);
        UpgradableList.Add(Flares);
        UpgradableList.Add(MaxWeapons);
    }

    public override void Display()
    {
        LoadoutManager.Display(this);
    }
}
