using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The missions' objectives, their menu and the target tracker; the mission's end with its pay and
// save; the tutorial of a first play; and a truck's kill counted by its type.
public class MissionObjectivesTests : GameTest
{
    [Fact]
    public void ObjectivesFollowTheirRulesInTheMenuAndTheTracker()
    {
        Enter("Mission3");
        Assert.Null(Do("click Canvas/Objectives"));
        var menu = Menu();
        Assert.Equal(new[] { "Main objectives", "Shoot down the gunship", "Protect the outpost until time runs out",
            "Optional objectives", "Destroy 3 enemies with Mk82 bombs", "Stop the truck before it escapes" }, menu.Select(row => row.Text));
        Assert.Equal("0/3", menu[4].Progress);
        // The outpost is tracked, the escaping truck is a boss; then the gunship arrives as the boss.
        Assert.Equal(new[] { "TargetMarker", "BossMarker" }, Markers());
        Do("wait 6");
        Assert.Equal(new[] { "TargetMarker", "BossMarker", "BossMarker" }, Markers());

        // The truck reaches its exit: stopping it fails and its marker goes; the hold counts on.
        Do("wait 6");
        menu = Menu();
        Assert.Equal("Failed", menu[5].Mark);
        Assert.Equal("", menu[2].Mark);
        Assert.Equal("13/60", menu[2].Progress);
        Assert.Equal(new[] { "TargetMarker", "BossMarker" }, Markers());
        Assert.Contains("Canvas/MissionFailed is not active", Screen("Canvas/MissionFailed"));

        // The gunship's fall drops its pilot, the boss from then on: his death completes the mission.
        Object.FindObjectsOfType<BossHelicopter>().Single().TakeDamage(1000f, null);
        Do("wait 3");
        var pilot = Object.FindObjectsOfType<Unit>().Single(unit => unit.name == "BossInfantry(Clone)");
        Assert.Equal(0f, pilot.transform.position.y);
        Assert.Equal("", Menu()[1].Mark);
        pilot.TakeDamage(1000f, null);
        Assert.Equal("Complete", Menu()[1].Mark);
        Assert.Contains("Title  [text \"Mission complete\"]", Screen("Canvas/MissionComplete"));
    }

    [Fact]
    public void TheMissionEndPaysSavesAndTheHangarShowsIt()
    {
        Enter("Mission2");
        // One of the ambush squad falls to the cannon; the convoy's arrival completes the mission.
        var ambush = Find("Units/Ambush1").GetComponent<Unit>();
        AimAt(ambush.Body.position);
        Do("press Canvas/Fire");
        for (var i = 0; i < 20 && ambush; i++) Do("wait 0.25");
        Do("release Canvas/Fire");
        for (var i = 0; i < 40 && !Find("Canvas/MissionComplete").activeSelf; i++) Do("wait 1");
        Do("wait 2");
        // 800 and 350 for the mission, the escort, the surviving truck (unfailable) and the heal
        // (optional, completed); the ambush (1/3) pays nothing. 550 experience at 100 a level: 5 levels, 50 left.
        Assert.Contains("Money  [text \"1,300\"]\n  ExperienceBar  [sprite ExperienceFill, fill 0.06]\n  Level  [text \"Level 6\"]", Screen("Canvas/MissionComplete"));
        var prefs = File.ReadAllText(PrefsFile);
        foreach (var saved in new[] { "\"Money\": 1300", "\"Level\": 6", "\"Experience\": 50", "\"TotalKilled\": 1",
            "\"Mission.Mission2\": 2", "\"Mission.Mission3\": 1", "\"Objective.Mission2_EscortConvoy\": 1" })
            Assert.Contains(saved, prefs);
        Assert.DoesNotContain("Mission2_KillAmbush", prefs);
        Assert.Matches("\"WeaponUseTime.Vulcan\": [2-4][0-9]\\.", prefs);

        Assert.Null(Do("click Canvas/MissionComplete/Hangar"));
        Do("wait 1");
        Assert.Equal("HangarMenu", Do("scene"));
        Assert.Contains("Icon  [sprite EscortCompletedMedium]\n  RoadToMission3  [sprite Road]\n  Mission3  [button]\n    Icon  [sprite AssaultPlayableHard]", Screen("Canvas/MissionsPanel/Map"));
        Assert.Equal(3, Screen("Canvas/MissionsPanel/Details/Objectives").Split('\n').Count(line => line.Contains("Check  [sprite ObjectiveCompleted]")));
        Do("click Canvas/TopBar/Profile");
        Assert.Contains("Level  [text \"Level 6\"]", Screen("Canvas/ProfilePanel"));
        Assert.Contains("FavoriteWeapon  [text \"Vulcan\"]", Screen("Canvas/ProfilePanel"));
        Assert.Contains("Value  [text \"1\"]", Screen("Canvas/ProfilePanel/Kills"));
    }

    [Fact]
    public void TheTutorialFliesItsLoadoutEndsOnceEachWeaponFiredAndLeadsOnToTheHangar()
    {
        // A first play at level 2 with 25 experience: the tutorial's 175 (the mission, its weapons and
        // no damage) reach the level's 200 exactly, which is not yet a level up. Another mission picked
        // on the map (after a lost tutorial) leaves the start's tutorial as it is.
        File.WriteAllText(PrefsFile, "{\"ints\":{\"Level\":2,\"Experience\":25},\"strings\":{\"MissionName\":\"Mission1\"}}");
        Restart();
        Do("click Canvas/Start");
        Do("wait 1");
        Assert.Equal("Level1nn", Do("scene"));
        // Three weapons (the Sparrow has one slot) of the tutorial's loadout, every upgrade at the top.
        Assert.Equal(new[] { "Vulcan", "Talon", "Mk82" }, UAV.Instance.Weapons.Select(weapon => weapon.WeaponData.Name));
        Assert.All(UAV.Instance.Weapons.SelectMany(weapon => weapon.WeaponData.UpgradableList), upgradable => Assert.Equal(upgradable.MaxLevel, upgradable.CurrentLevel));
        Assert.DoesNotContain("not interactable", Screen("Canvas/Weapons"));

        Do("press Canvas/Fire");
        Do("wait 0.3");
        Do("release Canvas/Fire");
        Do("click Canvas/Weapons/Missiles");
        Do("click Canvas/Fire");
        Assert.Contains("Canvas/MissionComplete is not active", Screen("Canvas/MissionComplete"));
        Do("click Canvas/Weapons/Bombs");
        Do("click Canvas/Fire");
        Assert.Contains("Title  [text \"Mission complete\"]", Screen("Canvas/MissionComplete"));
        var prefs = File.ReadAllText(PrefsFile);
        foreach (var saved in new[] { "\"Mission.Tutorial\": 2", "\"Level\": 2", "\"Experience\": 200" }) Assert.Contains(saved, prefs);

        Assert.Null(Do("click Canvas/MissionComplete/Hangar"));
        Do("wait 1");
        Assert.Equal("HangarMenu", Do("scene"));
        Restart();
        Do("click Canvas/Start");
        Do("wait 1");
        Assert.Equal("HangarMenu", Do("scene"));
    }

    // A main or unfailable objective failing fails the mission: the failed panel leads back to a
    // hangar where nothing was paid or completed. (The drone's fall: MissionUnitsTests.)
    [Fact]
    public void TheMissionFailsOnAFailedMainOrUnfailableObjective()
    {
        Enter("Mission2");
        Find("Units/SupplyTruck").GetComponent<Unit>().TakeDamage(1000f, null);
        Do("wait 5");
        Assert.Contains("Title  [text \"Mission failed\"]", Screen("Canvas/MissionFailed"));
        Assert.Null(Do("click Canvas/MissionFailed/Hangar"));
        Do("wait 1");
        Assert.Contains("Icon  [sprite MissionLocked,", Screen("Canvas/MissionsPanel/Map/Mission3"));
        Assert.Contains("Money  [text \"0\"]", Screen("Canvas/TopBar"));

        // The escorted truck destroyed on its way fails the main objective.
        Enter("Mission2");
        Find("Units/ConvoyTruck").GetComponent<Unit>().TakeDamage(1000f, null);
        Do("wait 5");
        Assert.Contains("Title  [text \"Mission failed\"]", Screen("Canvas/MissionFailed"));
    }

    // Objective.Fail mended: an escorted truck shot after reaching the base stays completed.
    [Fact]
    public void AnEscortedUnitShotAfterItsArrivalStaysCompleted()
    {
        Enter("Mission2");
        for (var i = 0; i < 40 && !Find("Canvas/MissionComplete").activeSelf; i++) Do("wait 1");
        var truck = Find("Units/ConvoyTruck").GetComponent<Unit>();
        AimAt(truck.Body.position);
        Do("press Canvas/Fire");
        for (var i = 0; i < 40 && truck; i++) Do("wait 0.25");
        Do("release Canvas/Fire");
        Assert.False(truck, "the truck was not destroyed");
        Do("click Canvas/Objectives");
        Assert.Equal("Complete", Menu()[1].Mark);
        Assert.Contains("Canvas/MissionFailed is not active", Screen("Canvas/MissionFailed"));
    }

    // Truck mended: a truck is of the truck type, so an objective to kill a truck counts it.
    [Fact]
    public void AKilledTruckCountsForAnObjectiveOnTrucks()
    {
        KillEnemyTypeObjective trucks = null;
        MissionScene.Register("Level1nn", TestTargets, parts => trucks =
            SceneKit.Add<KillEnemyTypeObjective>(SceneKit.Make("KillTruck", parts.Objectives), "_unitType", UnitType.Truck, "_killAmount", 1));
        Do("click Canvas/Start");
        Do("wait 1");
        var truck = Find("Units/Truck").GetComponent<Unit>();
        AimAt(truck.Body.position);
        Do("press Canvas/Fire");
        for (var i = 0; i < 20 && !trucks.IsComplete; i++) Do("wait 0.25");
        Assert.True(trucks.IsComplete, "the truck's death did not count");
    }

    // The objective menu's rows as shown: a heading's or objective's text, its progress and its mark.
    private static (string Text, string Progress, string Mark)[] Menu()
    {
        var rows = new List<(string Text, string Progress, string Mark)>();
        foreach (var line in Screen("Canvas/ObjectivesPanel/List").Split('\n').Skip(1).Where(line => line.Trim().Length > 0))
        {
            var name = line.Trim().Split(' ')[0];
            if (!line.StartsWith("    ")) { rows.Add(("", "", "")); continue; }
            var row = rows[^1];
            if (name == "Progress") row.Progress = Quoted(line);
            else if (name == "Complete" || name == "Failed") row.Mark = name;
            else row.Text = Quoted(line);
            rows[^1] = row;
        }
        return rows.ToArray();
    }

    private static string Quoted(string shown) => shown.Contains('"') ? shown.Split('"')[1] : "";

    private static string[] Markers() =>
        Screen("Canvas/TargetTracker").Split('\n').Where(line => line.Contains("Marker(Clone)")).Select(line => line.Split('(')[0].Trim()).ToArray();
}
