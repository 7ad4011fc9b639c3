using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The missions' objectives (one object each under the scene's Objectives, pointing at its mission's
// ObjectiveData), the objective manager's four lists and its end panels, the objective menu (a
// panel the HUD's Objectives button opens) and the target tracker's markers.
public static class MissionObjectives
{
    private static GameObject _itemPrefab, _titlePrefab, _markerPrefab, _bossMarkerPrefab;

    public static void Register()
    {
        // A row of the objective menu: description, progress and the two marks; a heading.
        _itemPrefab = EngineHost.CreatePrefab("ObjectiveItem");
        Add<ObjectiveItem>(_itemPrefab,
            "_descriptionText", Label(_itemPrefab, "Description"),
            "_progressText", Label(_itemPrefab, "Progress"),
            "_completeMark", Image(_itemPrefab, "Complete", "ObjectiveComplete").gameObject,
            "_failMark", Image(_itemPrefab, "Failed", "ObjectiveFailed").gameObject);
        _titlePrefab = EngineHost.CreatePrefab("ObjectiveTitle");
        Localized(_titlePrefab, "Text", bold: true);
        _markerPrefab = Marker("TargetMarker");
        _bossMarkerPrefab = Marker("BossMarker");

        MissionScene.Register("Level1nn", objectives: Tutorial);
        MissionScene.Register("Level1", objectives: Mission1);
        MissionScene.Register("Level2", objectives: Mission2);
        MissionScene.Register("Level3", objectives: Mission3);
    }

    // Fire each weapon of the tutorial loadout; on the side, kill three, launch a flare, take no damage.
    private static void Tutorial(MissionScene.Parts parts)
    {
        Finish(parts,
            new Objective[] { Objective<TutorialObjective>(parts, "UseWeapons") },
            new Objective[0],
            new Objective[] { Objective<KillEnemiesObjective>(parts, "KillEnemies", "KillLimit", 3), Objective<UseFlareObjective>(parts, "UseFlare") },
            new Objective[] { Objective<NoDamageObjective>(parts, "NoDamage") });
    }

    // The commander and the three tanks, against the clock; tanks killed by the default missile pay more.
    private static void Mission1(MissionScene.Parts parts)
    {
        Finish(parts,
            new Objective[]
            {
                Objective<KillEnemyObjective>(parts, "KillCommander", "Target", Unit(parts, "Commander"), "_boss", true),
                Objective<KillEnemyTypeObjective>(parts, "KillTanks", "_unitType", UnitType.Tank, "_killAmount", 3),
            },
            new Objective[] { Objective<TimeLimitObjective>(parts, "TimeLimit", "_timeLimit", 240f) },
            new Objective[]
            {
                Objective<KillEnemyTypesWithWeaponTypeObjective>(parts, "KillTanksWithMissiles", "_unitType", UnitType.Tank,
                    "_killAmount", 2, "_WeaponData", Asset<WeaponData>("Data/Hangar/Missiles/Hellfire")),
            },
            new Objective[0]);
    }

    // The convoy's lead truck reaches the base (whose green smoke then rises), the supply truck
    // survives; on the side the medic heals the soldier and the ambush dies. The gunship is tracked.
    private static void Mission2(MissionScene.Parts parts)
    {
        var waypoint = Waypoint(parts, "Base", new Vector3(150f, 0f, 40f));
        var smoke = Inactive(Make("Smoke", waypoint.gameObject));
        Add<ParticleSystem>(smoke);
        Add<TriggerEnabler>(waypoint.gameObject, "trigger", waypoint, "_transform", smoke.transform);
        Add<TrackableUnit>(Make("Gunship", parts.Objectives), "_unit", Unit(parts, "Gunship"), "_boss", false);
        Finish(parts,
            new Objective[] { Objective<EscortAllyObjective>(parts, "EscortConvoy", "Unit", Unit(parts, "ConvoyTruck"), "Waypoint", waypoint) },
            new Objective[] { Objective<MustSurviveObjective>(parts, "TruckSurvives", "Survivor", Unit(parts, "SupplyTruck")) },
            new Objective[]
            {
                Objective<HealAllyObjective>(parts, "HealAlly", "_unit", Unit(parts, "WoundedSoldier"), "_medic", Unit(parts, "Medic")),
                Objective<KillEnemyListObjective>(parts, "KillAmbush", "Targets", new[] { "Ambush1", "Ambush2", "Ambush3" }.Select(name => Unit(parts, name)).ToArray()),
            },
            new Objective[0]);
    }

    // The boss (the gunship, then the pilot it drops); holding the outpost till the time is up ends
    // the mission too. On the side, bomb kills and the truck stopped before the outpost.
    private static void Mission3(MissionScene.Parts parts)
    {
        var units = parts.Units;
        var hold = Objective<TimedSurviveObjective>(parts, "HoldOutpost", "_timeLimit", 60f, "Survivor", Unit(parts, "Outpost"));
        Add<MissionCompleterObjective>(hold.gameObject);
        Finish(parts,
            new Objective[]
            {
                Objective<HelicopterBossObjective>(parts, "KillBoss",
                    "_spawner", units.GetComponentsInChildren<Spawner>().First(spawner => spawner.name == "BossSpawner"),
                    "_infantryNavigationPath", units.GetComponentsInChildren<NavigationPath>().First(path => path.name == "BossInfantryPath")),
            },
            new Objective[] { hold },
            new Objective[]
            {
                Objective<KillEnemiesWithWeaponTypeObjective>(parts, "KillWithBombs", "_killAmount", 3, "_WeaponData", Asset<WeaponData>("Data/Hangar/Bombs/Mk82")),
                Objective<PreventEnemyObjective>(parts, "StopTruck", "Unit", Unit(parts, "EnemyTruck"), "Waypoint", Waypoint(parts, "TruckExit", new Vector3(-30f, 0f, -40f))),
            },
            new Objective[0]);
    }

    private static T Objective<T>(MissionScene.Parts parts, string name, params object[] fields) where T : Objective
    {
        var objective = Add<T>(Make(name, parts.Objectives), fields);
        objective.ObjectiveData = Asset<ObjectiveData>("Data/Missions/Objectives/" + parts.Mission.Name + "_" + name);
        return objective;
    }

    private static Unit Unit(MissionScene.Parts parts, string name) =>
        parts.Units.GetComponentsInChildren<Unit>(true).FirstOrDefault(unit => unit.name == name)
        ?? throw new System.ArgumentException("no unit " + name + " in " + parts.SceneName);

    // A trigger box on the ground that tells which unit entered it.
    private static Waypoint Waypoint(MissionScene.Parts parts, string name, Vector3 position)
    {
        var go = Make(name, parts.Objectives);
        go.transform.position = position;
        var box = Add<BoxCollider>(go);
        box.isTrigger = true;
        box.size = new Vector3(10f, 6f, 10f);
        box.center = new Vector3(0f, 3f, 0f);
        return Add<Waypoint>(go);
    }

    // The manager's lists and panels, the menu and the tracker (after the objectives: it looks for
    // the scene's trackables as it wakes).
    private static void Finish(MissionScene.Parts parts, Objective[] main, Objective[] unfailable, Objective[] optional, Objective[] optionalUnfailable)
    {
        var canvas = parts.Canvas;
        Set(parts.ObjectiveManager,
            "_mainObjectives", main,
            "_unfailableObjectives", unfailable,
            "_optionalObjectives", optional,
            "_optionalUnfailableObjectives", optionalUnfailable,
            "_missionCompletePanel", CompletePanel(canvas),
            "_missionFailedPanel", Panel(canvas, "MissionFailed", Words("MissionFailed", "Mission failed", "فشلت المهمة")));

        var menu = Inactive(Image(canvas, "ObjectivesPanel", "ObjectivesBackground").gameObject);
        Add<ObjectiveMenu>(UI("List", menu),
            "_itemPrefab", _itemPrefab,
            "_titlePrefab", _titlePrefab,
            "_mainObjective", Words("MainObjectives", "Main objectives", "الأهداف الرئيسية"),
            "_optionalObjective", Words("OptionalObjectives", "Optional objectives", "الأهداف الإضافية"));
        Add<ClosePanelButton>(Button(menu, "Close"), "_panel", menu.transform);
        Add<OpenPanelButton>(Button(canvas, "Objectives"), "_panel", menu.transform);

        Add<TargetTracker>(UI("TargetTracker", canvas), "_markerPrefab", _markerPrefab, "_bossMarkerPrefab", _bossMarkerPrefab);
    }

    // The pay shows on the player's money, and on the level and experience as they count up.
    private static GameObject CompletePanel(GameObject canvas)
    {
        var panel = Panel(canvas, "MissionComplete", Words("MissionComplete", "Mission complete", "اكتملت المهمة"));
        Add<MoneyText>(Label(panel, "Money").gameObject);
        var experience = Add<ExperienceBar>(Bar(panel, "ExperienceBar", "ExperienceFill").gameObject);
        var pulse = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 1.3f), new Keyframe(1f, 1f));
        Add<LevelText>(Label(panel, "Level").gameObject, "ExperienceBar", experience, "ScaleCurve", pulse, "_hasText", true);
        return panel;
    }

    // An end panel: its title and the button back to the hangar.
    private static GameObject Panel(GameObject canvas, string name, MultiLanguageText title)
    {
        var panel = Inactive(Image(canvas, name, name + "Background").gameObject);
        Localized(panel, "Title", title, bold: true);
        Add<SceneLoader>(Button(panel, "Hangar", Words("BackToHangar", "Hangar", "الحظيرة")), "SceneType", SceneType.HangarMenu);
        return panel;
    }

    private static GameObject Marker(string name)
    {
        var marker = EngineHost.CreatePrefab(name);
        marker.AddComponent<Image>().sprite = Sprite(name);
        Add<ScreenPin>(marker, "_label", Label(marker, "At"));
        return marker;
    }
}
