/*
 * Drives the hangar through the clicks a player makes and checks both the described screen and the
 * PlayerPrefs file. Each test writes its starting prefs with OpenHangar, which restarts the game
 * and opens the hangar tab. The path constants then address the loadout, slot and pop-up panels
 * beneath it. Pref reads values back from the file itself, so its assertions check what the game
 * has written there.
 */
using System.IO;
using System.Text.Json;
using Xunit;

public class HangarTests : GameTest
{
    private const string Panel = "Canvas/HangarPanel/";
    private const string Loadout = Panel + "LoadoutPanel/";
    private const string Slots = Panel + "MainPanel/Slots/";

    [Fact]
    public void BrowseShowsTheListByPriceAndFollowsTheDisplayedLoadout()
    {
        OpenHangar("\"Money\":5000");
        Do("click " + Slots + "Cannon");
        var list = Screen(Loadout + "CannonList/Scroll/Content");
        // The list is ordered by price: Vulcan, marked with Tick, comes before the locked Lancer,
        // and the regex also requires a Type line between each name and its mark.
        Assert.Matches("Vulcan\"]\\s+Type.*\\s+Tick  \\[sprite Tick][\\s\\S]*Lancer\"]\\s+Type.*\\s+Lock  \\[sprite Lock]", list);
        Assert.Contains("[text \"Vulcan\"]", Screen(Loadout + "Name"));
        Assert.Contains("not active", Screen(Loadout + "Price"));

        Do("click " + Loadout + "CannonList/Right");
        Assert.Contains("[text \"Lancer\"]", Screen(Loadout + "Name"));
        Assert.Contains("[text \"Laser cannon\"]", Screen(Loadout + "Type"));
        Assert.Contains("[text \"Continuous laser beam.\"]", Screen(Loadout + "Description"));
        Assert.Contains("[text \"Laser\"]", Screen(Loadout + "Round"));
        Assert.Contains("[sprite LancerLarge]", Screen(Loadout + "Image"));
        Assert.Contains("[text \"1,500\"]", Screen(Loadout + "Price"));
        // Splitting on "Bar(Clone)" gives one more piece than there are matches, so three bars
        // give four pieces and the minus one leaves 3; none of the locked Lancer's bars shows
        // Upgrade.
        Assert.Equal(3, Screen(Loadout + "Bars").Split("Bar(Clone)").Length - 1);
        Assert.DoesNotContain("Upgrade", Screen(Loadout + "Bars"));

        // Clicking the first list entry brings the displayed loadout back to Vulcan; closing hides
        // the panel and leaves the Cannon slot a button.
        Do("click " + Loadout + "CannonList/Scroll/Content/Loadout(Clone)");
        Assert.Contains("[text \"Vulcan\"]", Screen(Loadout + "Name"));
        Do("click " + Loadout + "Header/Close");
        Assert.Contains("not active", Screen(Loadout));
        Assert.Contains("Cannon  [sprite Slot; button]", Screen(Panel + "MainPanel"));
    }

    [Fact]
    public void ChooseEquipsAnOwnedLoadoutAndSavesIt()
    {
        // Lancer is already bought, so even with no money Choose offers Equip rather than a
        // purchase.
        OpenHangar("\"Money\":0,\"Purchased.Lancer\":1");
        Do("click " + Slots + "Cannon");
        Do("click " + Loadout + "CannonList/Right");
        Assert.Contains("[text \"Equip\"]", Screen(Loadout + "Choose"));
        Do("click " + Loadout + "Choose");

        // After equipping, Vulcan's Type line is followed directly by the next Loadout entry with
        // no Tick, and the Tick has moved to Lancer.
        Assert.Matches("Vulcan\"]\\s+Type[^\\n]*\\n\\s+Loadout[\\s\\S]*Lancer\"]\\s+Type.*\\s+Tick  \\[sprite Tick]", Screen(Loadout + "CannonList/Scroll/Content"));
        Assert.Equal("Lancer", Pref("strings", "SavedCannon"));
        Do("click " + Loadout + "Header/Close");
        Assert.Contains("Image  [sprite Lancer]", Screen(Slots + "Cannon"));
    }

    [Fact]
    public void BuyingSpendsTheMoneyUnlocksAndEquipsOnlyWithEnoughMoney()
    {
        // With 1000 against Lancer's 1500 the purchase is refused: money stays 1000 and Lancer
        // stays locked.
        OpenHangar("\"Money\":1000");
        ShowLancerPurchase();
        Assert.Contains("Name  [text \"Lancer\"]", Screen(Panel + "PurchasePanel"));
        Assert.Contains("LoadoutImage  [sprite Lancer]", Screen(Panel + "PurchasePanel"));
        Assert.Contains("Text  [text \"1,500\"]", Screen(Panel + "PurchasePanel/Price"));
        Do("click " + Panel + "PurchasePanel/Accept");
        Assert.Contains("Not enough money", Screen(Panel + "PurchasePanel/InsufficientFunds"));
        Assert.Equal("1000", Pref("ints", "Money"));
        Assert.Contains("Lock", Screen(Loadout + "CannonList"));
        Do("click " + Panel + "PurchasePanel/Cancel");
        Assert.Contains("not active", Screen(Panel + "PurchasePanel"));

        // OpenHangar rewrites the file and restarts, so this half starts over with 2000; 2000 -
        // 1500 leaves the 500 asserted below, and the purchase also equips Lancer.
        OpenHangar("\"Money\":2000");
        ShowLancerPurchase();
        Do("click " + Panel + "PurchasePanel/Accept");
        Assert.Contains("not active", Screen(Panel + "PurchasePanel"));
        Assert.DoesNotContain("Lock", Screen(Loadout + "CannonList"));
        Assert.Contains("[text \"Equip\"]", Screen(Loadout + "Choose"));
        Assert.Equal("500", Pref("ints", "Money"));
        Assert.Equal("1", Pref("ints", "Purchased.Lancer"));
        Assert.Equal("Lancer", Pref("strings", "SavedCannon"));
    }

    [Fact]
    public void UpgradingSpendsRaisesTheLevelAndHidesTheButtonAtTheTop()
    {
        // Vulcan's damage starts at level 2, shown as a 0.75 fill; the pop-up offers 9 to 12 for
        // 500, so 600 - 500 leaves 100, and level 3 fills the bar and removes its Upgrade button.
        OpenHangar("\"Money\":600,\"Upgradable.Vulcan_Damage\":2");
        Do("click " + Slots + "Cannon");
        Assert.Contains("fill 0.75", Screen(Loadout + "Bars/Bar(Clone)"));
        Do("click " + Loadout + "Bars/Bar(Clone)/Upgrade");
        var popUp = Screen(Panel + "UpgradePanel");
        Assert.Matches("Upgradable  \\[text \"Damage\"][\\s\\S]*Now  \\[text \"9\"][\\s\\S]*Next  \\[text \"12\"][\\s\\S]*Text  \\[text \"500\"]", popUp);
        Do("click " + Panel + "UpgradePanel/Accept");
        Assert.Contains("audio Purchase playing", Screen(Panel + "UpgradePanel"));
        Do("wait 5");
        Assert.Contains("not active", Screen(Panel + "UpgradePanel"));
        Assert.Equal("3", Pref("ints", "Upgradable.Vulcan_Damage"));
        Assert.Equal("100", Pref("ints", "Money"));
        var bar = Screen(Loadout + "Bars/Bar(Clone)");
        Assert.Contains("fill 1.00", bar);
        Assert.DoesNotContain("Upgrade", bar);

        // The add-slot button opens the drone list, where the slots' upgrade is refused for want of money.
        Do("click " + Loadout + "Header/Close");
        Do("click " + Slots + "AddSlot");
        // With 100 left, the third bar's upgrade is refused, the money is unchanged and no Missile
        // slot appears.
        Do("click " + Loadout + "Bars/Bar(Clone)#3/Upgrade");
        Do("click " + Panel + "UpgradePanel/Accept");
        Assert.Contains("Not enough money", Screen(Panel + "UpgradePanel/InsufficientFunds"));
        Assert.Equal("100", Pref("ints", "Money"));
        Assert.DoesNotContain("Missile", Screen(Slots));
    }

    // The drone list by price; Falcon, bought, is equipped and shows on the main panel with its two
    // slots; its flares (the second bar) and its third slot upgrade; the mission flies it.
    [Fact]
    public void TheDroneListBuysAndUpgradesTheDroneThatFlies()
    {
        OpenHangar("\"Money\":2500");
        Do("click " + Panel + "MainPanel/Drone");
        Assert.Matches("Sparrow\"]\\s+Type.*\\s+Tick[\\s\\S]*Falcon\"]\\s+Type.*\\s+Lock[\\s\\S]*Eagle\"]\\s+Type.*\\s+Lock", Screen(Loadout + "DroneList/Scroll/Content"));
        // The second entry is Falcon; Choose opens its purchase pop-up and Accept buys and equips
        // it.
        Do("click " + Loadout + "DroneList/Scroll/Content/Loadout(Clone)#2");
        Do("click " + Loadout + "Choose");
        Do("click " + Panel + "PurchasePanel/Accept");
        Assert.Equal("Falcon", Pref("strings", "SavedDrone"));
        Upgrade("#2");
        Assert.Matches("Drone  \\[sprite FalconLarge; button]\\s+Name  \\[text \"Falcon\"][\\s\\S]*Missile[\\s\\S]*AddSlot", Screen(Panel + "MainPanel"));
        Assert.DoesNotContain("Bomb", Screen(Slots));
        Do("click " + Slots + "AddSlot");
        Upgrade("#3");
        // Falcon and its two upgrades took 2100 of the 2500.
        Assert.Equal("400", Pref("ints", "Money"));
        Assert.Contains("Bomb  [sprite Slot; button]", Screen(Slots));
        Assert.DoesNotContain("AddSlot", Screen(Slots));

        Fly("Mission1");
        var share = 0f;
        // The handler records what TakeDamage passes on; 30 of 150 gives 0.2, compared to four
        // decimals, and the flying drone must carry four flares and three weapons.
        UAV.Instance.Health.OnTakeDamage += taken => share = taken;
        UAV.Instance.Health.TakeDamage(30f);
        Assert.Equal(30f / 150f, share, 4);
        Assert.Equal(4, Find("DronePivot/Drone/Flares").GetComponent<UAVFlareResource>().Ammo);
        Assert.Equal(3, UAV.Instance.Weapons.Count);
    }

    // The displayed loadout's bar upgraded, and the loadout panel closed.
    private static void Upgrade(string bar)
    {
        Do("click " + Loadout + "Bars/Bar(Clone)" + bar + "/Upgrade");
        Do("click " + Panel + "UpgradePanel/Accept");
        // The wait lets the upgrade pop-up finish before the loadout panel is closed.
        Do("wait 5");
        Do("click " + Loadout + "Header/Close");
    }

    /// <summary>
    /// Opens the cannon list, steps to the locked Lancer and presses Choose, which for an unbought
    /// loadout opens the PurchasePanel.
    /// </summary>
    private void ShowLancerPurchase()
    {
        Do("click " + Slots + "Cannon");
        Do("click " + Loadout + "CannonList/Right");
        Do("click " + Loadout + "Choose");
    }

    // Past the first play, with a name and the given PlayerPrefs ints, on the hangar tab.
    private void OpenHangar(string ints)
    {
        // ints is pasted into the JSON as it is, so it must be comma-separated "key":value pairs;
        // FirstPlay 0 and the saved name keep the first-play videos and the name prompt away.
        File.WriteAllText(PrefsFile, "{\"ints\":{\"FirstPlay\":0," + ints + "},\"strings\":{\"Name\":\"Ace\"}}");
        Restart();
        Do("click Canvas/Start");
        Do("wait 0.5");
        Do("click Canvas/Tabs/Hangar");
    }

    /// <summary>
    /// JsonElement.ToString gives a number's raw text and a string's value without quotes, so both
    /// compare as plain strings such as "500" or "Lancer"; a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    private string Pref(string kind, string key) =>
        JsonDocument.Parse(File.ReadAllText(PrefsFile)).RootElement.GetProperty(kind).GetProperty(key).ToString();
}
