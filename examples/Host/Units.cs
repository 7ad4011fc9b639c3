using System;
using System.Collections.Generic;
using HealthSystem;
using UnityEngine;
using static SceneKit;

// The mission scenes' units, as their prefabs and scene objects hold them: a root on the Unit layer
// with its rigidbody, health, unit script, AI and thermal view; a first child, the body, with its
// collider, renderer and animator (the death views darken, sink and explode it); the weapon on a
// child that the unit turns toward the drone.
public static class Units
{
    private static readonly Color Enemy = new Color(0.45f, 0.42f, 0.3f), Ally = new Color(0.25f, 0.4f, 0.6f);

    // The spawners' units (prefabs live outside every scene and are made again with each engine).
    private static GameObject _infantryPrefab, _bossHelicopterPrefab;

    public static void RegisterPrefabs()
    {
        // The blast of a mechanical death (ExplosiveDeathView): hidden until the unit dies.
        var explosion = Inactive(EngineHost.CreatePrefab("Explosion"));
        Add<ParticleSystem>(Make("Fire", explosion));
        Add<Explosion>(explosion);
        EngineHost.RegisterPrefab("Prefabs/Explosion", explosion);

        _infantryPrefab = RifleInfantry(EngineHost.CreatePrefab("Infantry"), true, 20f).gameObject;
        var bossInfantry = RifleInfantry(EngineHost.CreatePrefab("BossInfantry"), true, 60f);
        _bossHelicopterPrefab = BossHelicopterOn(EngineHost.CreatePrefab("BossHelicopter"), bossInfantry.gameObject).gameObject;
        foreach (var scene in new[] { "Level1nn", "Level1", "Level2", "Level3" }) MissionScene.Register(scene, Populate);
    }

    // ---- The missions' units ----
    // Objectives find them by name under the scene's Units object: Level1's Commander and Tank,
    // Tank2, Tank3; Level2's ConvoyTruck (on ConvoyPath), Medic, WoundedSoldier, Ambush1-3, Gunship;
    // Level3's BossSpawner with its BossInfantryPath, Outpost, EnemyTruck with its EnemyTruckPath,
    // Raider1-3. Enemies aim at the drone, which circles the centre high up: the
    // tanks, whose barrels are raised to it, work from near the centre. Level1nn and Level1 keep an
    // "Infantry" and a "Tank" near the centre and one rocket soldier (the weapons' tests aim at them).
    public static void Populate(MissionScene.Parts parts)
    {
        var units = parts.Units;
        var drone = parts.Drone.transform;
        HitBox(parts.Drone);
        switch (parts.SceneName)
        {
            case "Level1nn":
                // The training ground: a soldier, a dug-in tank and a rocket soldier near the centre,
                // a patrol and a truck on the move farther out.
                Infantry(units, new Vector3(6f, 0f, 4f), true);
                Tank(units, new Vector3(-10f, 0f, -6f), true);
                RocketSoldier(units, new Vector3(30f, 0f, 20f), drone);
                Infantry(units, new Vector3(-50f, 0f, -40f), true, Path(units, "PatrolPath", new Vector3(50f, 0f, -40f), new Vector3(50f, 0f, -60f))).name = "Patrol";
                Truck(units, new Vector3(-90f, 0f, 40f), true, Path(units, "RoadPath", new Vector3(90f, 0f, 40f)));
                Building(units, new Vector3(45f, 0f, -10f), true, new Vector3(8f, 5f, 8f)).name = "Bunker";
                break;
            case "Level1":
                Tank(units, new Vector3(-10f, 0f, -6f), true);
                Tank(units, new Vector3(80f, 0f, 60f), true, Path(units, "TankPath2", new Vector3(8f, 0f, 6f))).name = "Tank2";
                Tank(units, new Vector3(-80f, 0f, 60f), true, Path(units, "TankPath3", new Vector3(-6f, 0f, 8f))).name = "Tank3";
                var march = Path(units, "CommanderPath", new Vector3(0f, 0f, 30f), new Vector3(30f, 0f, -30f));
                Infantry(units, new Vector3(-30f, 0f, 40f), true, march).name = "Commander";
                Infantry(units, new Vector3(-32f, 0f, 43f), true, march).name = "Guard1";
                Infantry(units, new Vector3(-28f, 0f, 43f), true, march).name = "Guard2";
                Building(units, new Vector3(-60f, 0f, -30f), true, new Vector3(12f, 6f, 10f)).name = "Barracks";
                Spawner(units, new Vector3(-52f, 0f, -30f), Path(units, "BarracksPath", new Vector3(-30f, 0f, -20f), new Vector3(-15f, 0f, -10f)), 4, 5f, 10f);
                var depot = Building(units, new Vector3(60f, 0f, -40f), true, new Vector3(16f, 10f, 16f));
                depot.name = "Depot";
                RandomExploder(depot, 10f, 1.5f);
                Civilian(units, new Vector3(40f, 0f, 50f));
                Civilian(units, new Vector3(43f, 0f, 52f));
                break;
            case "Level2":
                var convoy = Path(units, "ConvoyPath", new Vector3(-150f, 0f, 40f), new Vector3(150f, 0f, 40f));
                Truck(units, new Vector3(-150f, 0f, 40f), false, convoy).name = "ConvoyTruck";
                Truck(units, new Vector3(-165f, 0f, 40f), false, convoy).name = "SupplyTruck";
                Medic(units, new Vector3(-30f, 0f, -20f), false);
                Wounded(Infantry(units, new Vector3(-27f, 0f, -20f), false), 0.3f).name = "WoundedSoldier";
                for (var i = 0; i < 3; i++) Infantry(units, new Vector3(20f + 4f * i, 0f, 55f), true).name = "Ambush" + (i + 1);
                Helicopter(units, new Vector3(80f, 50f, 80f), true, Path(units, "GunshipPath", new Vector3(40f, 0f, 40f), new Vector3(-40f, 0f, 40f))).name = "Gunship";
                RocketSoldier(units, new Vector3(60f, 0f, 60f), drone);
                InfiniteSpawner(units, new Vector3(90f, 0f, 70f), Path(units, "AmbushPath", new Vector3(40f, 0f, 50f)), 2, 4f);
                break;
            case "Level3":
                var bossInfantryPath = Path(units, "BossInfantryPath", new Vector3(0f, 0f, 0f), new Vector3(-40f, 0f, -40f));
                BossSpawner(units, new Vector3(120f, 60f, 120f), Path(units, "BossPath", new Vector3(20f, 0f, 20f)), bossInfantryPath, drone, 5f);
                Building(units, new Vector3(-40f, 0f, -40f), false, new Vector3(14f, 8f, 14f)).name = "Outpost";
                Infantry(units, new Vector3(-30f, 0f, -32f), false).name = "Defender";
                Truck(units, new Vector3(80f, 0f, -40f), true, Path(units, "EnemyTruckPath", new Vector3(0f, 0f, -40f), new Vector3(-30f, 0f, -40f))).name = "EnemyTruck";
                var assault = Path(units, "AssaultPath", new Vector3(10f, 0f, -10f), new Vector3(-20f, 0f, -25f));
                for (var i = 0; i < 3; i++) Infantry(units, new Vector3(30f + 3f * i, 0f, 0f), true, assault).name = "Raider" + (i + 1);
                Tank(units, new Vector3(20f, 0f, 10f), true, Path(units, "TankPath", new Vector3(2f, 0f, 2f)));
                Helicopter(units, new Vector3(-80f, 45f, 60f), true, Path(units, "HelicopterPath", new Vector3(-20f, 0f, 20f)));
                Civilian(units, new Vector3(50f, 0f, -60f));
                break;
        }
    }

    // What the enemies' fire meets: a 3 m body is too small for the tanks' turrets, which lag the
    // circling drone by 0.75 degrees (3.4 m), so its collider is widened (one collider, so that a
    // blast touches it once).
    private static void HitBox(UAV drone) => drone.Body.GetComponent<BoxCollider>().size = new Vector3(12f, 12f, 12f);

    // ---- Scene objects ----

    public static Infantry Infantry(Transform parent, Vector3 position, bool enemy, NavigationPath path = null) =>
        Follow(RifleInfantry(Place("Infantry", parent, position), enemy, 20f), path);

    // A soldier with a rocket launcher: its rockets home on the target after the initial delay.
    public static Infantry RocketSoldier(Transform parent, Vector3 position, Transform target, NavigationPath path = null)
    {
        var root = Place("RocketSoldier", parent, position);
        var body = Body(root, new Vector3(1f, 2f, 1f), Enemy, Animator("Infantry"));
        var weapon = Weapon(root, new Vector3(0f, 1.6f, 0.3f));
        Launcher<EnemyRocketLauncher>(weapon, target, 6f);
        return Follow(Armed<Infantry>(root, body, weapon, true, 25f), path);
    }

    public static Tank Tank(Transform parent, Vector3 position, bool enemy, NavigationPath path = null)
    {
        var root = Place("Tank", parent, position);
        var body = Body(root, new Vector3(4f, 2.5f, 6f), enemy ? Enemy : Ally, null);
        // The turret only turns about y; the barrel is raised toward where the drone circles.
        var turret = Weapon(root, new Vector3(0f, 2.5f, 0f));
        var barrel = Make("Barrel", turret);
        barrel.transform.localPosition = new Vector3(0f, 0.3f, 2.5f);
        barrel.transform.localEulerAngles = new Vector3(-BarrelElevation, 0f, 0f);
        Rifle(barrel, 0.1f, 3, PoolType.TankRound);
        return Follow(Armed<Tank>(root, body, turret, enemy, 150f), path);
    }

    public static Truck Truck(Transform parent, Vector3 position, bool enemy, NavigationPath path = null)
    {
        var root = Place("Truck", parent, position);
        var body = Body(root, new Vector3(3f, 3f, 7f), enemy ? Enemy : Ally, null);
        return Follow(Finish<Truck>(root, body, enemy, 80f, true), path);
    }

    public static Helicopter Helicopter(Transform parent, Vector3 position, bool enemy, NavigationPath path = null)
    {
        var root = Place("Helicopter", parent, position);
        var (body, gun) = HelicopterParts(root, enemy);
        Rifle(gun, 0.5f, 1, PoolType.LineRenderedBullet);
        var unit = Armed<Helicopter>(root, body, gun, enemy, 100f);
        Set(unit, "_mainBody", body);
        return Follow(unit, path);
    }

    public static Civilian Civilian(Transform parent, Vector3 position)
    {
        var root = Place("Civilian", parent, position);
        var body = Body(root, new Vector3(1f, 1.8f, 1f), new Color(0.7f, 0.6f, 0.5f), Animator("Civilian"));
        return Finish<Civilian>(root, body, false, 10f, false);
    }

    // A civilian medic whose area heals the allies of its structure standing in it.
    public static Civilian Medic(Transform parent, Vector3 position, bool enemy, float radius = 6f, float healSpeed = 10f)
    {
        var root = Place("Medic", parent, position);
        var body = Body(root, new Vector3(1f, 1.8f, 1f), enemy ? Enemy : Color.white, Animator("Civilian"));
        var area = Make("HealingArea", root);
        area.layer = root.layer;
        Trigger(area, radius);
        var medic = Finish<Civilian>(root, body, enemy, 30f, false);
        Add<HealingArea>(area, "_healStructure", Structure.Organic, "_unit", medic, "_healSpeed", healSpeed);
        return medic;
    }

    public static Building Building(Transform parent, Vector3 position, bool enemy, Vector3 size)
    {
        var root = Place("Building", parent, position);
        var body = Body(root, size, enemy ? new Color(0.5f, 0.45f, 0.4f) : Ally, null);
        return Finish<Building>(root, body, enemy, 200f, false);
    }

    // The unit starts at a share of its health in its wounded pose, which clears once healed.
    public static T Wounded<T>(T unit, float share = 0.5f) where T : Unit
    {
        Add<WoundedHealth>(unit.gameObject, "_percentage", share);
        Add<WoundedView>(unit.gameObject);
        return unit;
    }

    // Blasts at random points around the unit every gap seconds until it dies.
    public static RandomExploder RandomExploder(Unit unit, float radius, float gap)
    {
        var exploder = Make("RandomExploder", unit.transform);
        var blast = Inactive(Make("Explosion", exploder));
        Add<ParticleSystem>(Make("Fire", blast));
        return Add<RandomExploder>(exploder, "_unit", unit, "_explosion", Add<Explosion>(blast), "Radius", radius, "_gap", gap);
    }

    // Its children, in order, are the points.
    public static NavigationPath Path(Transform parent, string name, params Vector3[] points)
    {
        var path = Make(name, parent);
        for (var i = 0; i < points.Length; i++) Make("Point" + i, path).transform.position = points[i];
        return Add<NavigationPath>(path);
    }

    public static Spawner Spawner(Transform parent, Vector3 position, NavigationPath path, int count, float interval, float delay = 0f) =>
        SpawnerOf<Spawner>("Spawner", parent, position, _infantryPrefab, path, count, interval, delay);

    // Keeps count infantry alive: each one that dies is replaced after the interval.
    public static InfiniteSpawner InfiniteSpawner(Transform parent, Vector3 position, NavigationPath path, int count, float interval) =>
        SpawnerOf<InfiniteSpawner>("InfiniteSpawner", parent, position, _infantryPrefab, path, count, interval, 0f);

    // Spawns the boss helicopter once; its rockets home on the target and its fall drops its
    // infantry, who follow the infantry path.
    public static Spawner BossSpawner(Transform parent, Vector3 position, NavigationPath path, NavigationPath infantryPath, Transform target, float delay)
    {
        // What a prefab cannot hold in Unity the scene gives it: this scene's drone and path.
        var boss = _bossHelicopterPrefab.GetComponent<BossHelicopter>();
        boss.BossInfantryNavigationPath = infantryPath;
        Set(boss.GetComponentInChildren<BossRocketLauncher>(), "_targets", new List<Transform> { target });
        return SpawnerOf<Spawner>("BossSpawner", parent, position, _bossHelicopterPrefab, path, 1, 0f, delay);
    }

    // ---- Parts ----

    // The drone circles the centre 180 up and 260 out (MissionScene): seen from a barrel near the
    // centre it stands 34.5 degrees high.
    private const float BarrelElevation = 34.5f;

    private static GameObject Place(string name, Transform parent, Vector3 position)
    {
        var go = Make(name, parent);
        go.transform.position = position;
        return go;
    }

    private static T Follow<T>(T unit, NavigationPath path) where T : Unit
    {
        if (path) unit.GetComponent<UnitAI>().NavigationPath = path;
        return unit;
    }

    private static Infantry RifleInfantry(GameObject root, bool enemy, float health)
    {
        var body = Body(root, new Vector3(1f, 2f, 1f), enemy ? Enemy : Ally, Animator("Infantry"));
        var weapon = Weapon(root, new Vector3(0f, 1.5f, 0.3f));
        Rifle(weapon, 0.12f, 1, PoolType.LineRenderedBullet);
        return Armed<Infantry>(root, body, weapon, enemy, health);
    }

    private static BossHelicopter BossHelicopterOn(GameObject root, GameObject infantryPrefab)
    {
        var (body, gun) = HelicopterParts(root, true);
        Launcher<BossRocketLauncher>(gun, null, 3f);
        var boss = Armed<BossHelicopter>(root, body, gun, true, 300f);
        Set(boss, "_mainBody", body, "_bossInfantryPrefab", infantryPrefab);
        return boss;
    }

    // A flying body with its rotors (they stop once it has fallen) and its gun under the nose; the
    // death view times the fall by the animator's fall clip.
    private static (Transform body, GameObject gun) HelicopterParts(GameObject root, bool enemy)
    {
        var controller = new RuntimeAnimatorController
        {
            name = "Helicopter",
            animationClips = new[] { new AnimationClip { name = "Helicopter Fall Animation", length = 2.5f } },
        };
        var body = Body(root, new Vector3(4f, 3f, 10f), enemy ? Enemy : Ally, controller);
        body.localPosition = Vector3.zero;
        Add<Rotator>(Make("MainRotor", body), "_speed", 720f);
        var tail = Make("TailRotor", body);
        tail.transform.localPosition = new Vector3(0f, 0.5f, -5f);
        var axis = typeof(Rotator).GetNestedType("Axis", System.Reflection.BindingFlags.NonPublic);
        Add<Rotator>(tail, "_speed", 1080f, "_axis", Enum.ToObject(axis, 0));
        var gun = Weapon(root, new Vector3(0f, -1.5f, 4f));
        return (body, gun);
    }

    // The body sits on the root's ground point; its collider's height is how deep a dead unit sinks.
    private static Transform Body(GameObject root, Vector3 size, Color color, RuntimeAnimatorController animator)
    {
        root.layer = LayerMask.NameToLayer("Unit");
        var body = Make("Body", root);
        body.layer = root.layer;
        body.transform.localPosition = new Vector3(0f, size.y / 2f, 0f);
        Add<BoxCollider>(body).size = size;
        Add<MeshRenderer>(body).sharedMaterial = new Material(Shader.Find("Standard")) { name = root.name, color = color };
        if (animator) Add<Animator>(body).runtimeAnimatorController = animator;
        return body.transform;
    }

    private static RuntimeAnimatorController Animator(string name) => new RuntimeAnimatorController { name = name };

    private static GameObject Weapon(GameObject root, Vector3 localPosition)
    {
        var weapon = Make("Weapon", root);
        weapon.transform.localPosition = localPosition;
        return weapon;
    }

    // Hitscan at the drone; misses end on the ground. Tracers (or tank rounds) fly to the hit.
    private static void Rifle(GameObject go, float fireRate, int damage, PoolType tracer)
    {
        Add<InfiniteResource>(go);
        Add<UnitRifle>(go, "_fireRate", fireRate, "_damage", damage, "_renderedBullet", tracer,
            "_mask", (LayerMask)LayerMask.GetMask("Drone", "Terrain"));
    }

    // One rocket at a time, reloaded in ten seconds, held back for the initial delay.
    private static void Launcher<T>(GameObject go, Transform target, float delay) where T : EnemyRocketLauncher
    {
        Add<Resource>(go, "_maxAmmo", 1, "_reloadTime", 10f);
        Add<T>(go, "_fireRate", 0.25f, "_initialDelay", delay, "_radius", 3f, "_targets", new List<Transform> { target });
    }

    private static T Armed<T>(GameObject root, Transform body, GameObject weapon, bool enemy, float health) where T : ArmedUnit
    {
        var unit = Finish<T>(root, body, enemy, health, true);
        Set(unit, "WeaponBody", weapon.transform);
        return unit;
    }

    private static T Finish<T>(GameObject root, Transform body, bool enemy, float health, bool ai) where T : Unit
    {
        Add<Rigidbody>(root);
        Add<Health>(root, "_maxHealth", health);
        var unit = Add<T>(root, "_body", body, "_isEnemy", enemy);
        // A stunned unit shows the EMP's sparks (EmpView) while its AI is stunned.
        if (ai) { Add<UnitAI>(root); Add<EmpView>(root); }
        if (body.GetComponent<Animator>() && !(unit is Helicopter)) Add<InfantryView>(root);
        else Add<UnitView>(root);
        return unit;
    }

    private static T SpawnerOf<T>(string name, Transform parent, Vector3 position, GameObject prefab, NavigationPath path,
        int count, float interval, float delay) where T : Spawner
    {
        var spawner = Add<T>(Place(name, parent, position), "_unitPrefab", prefab, "_unitStackCount", count, "_spawnTime", interval, "_spawnDelay", delay);
        spawner.NavigationPath = path;
        return spawner;
    }
}
