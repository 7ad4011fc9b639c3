using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using static SceneKit;

// The mission scenes named by the missions' SceneName (Level1nn the tutorial's, Level1, Level2,
// Level3), built by one builder in the order their Awakes need: the managers, the level (centre,
// circle, ground, scenery), the Player, the drone with its weapons and camera, the sticks, then each
// mission's units and objectives (through Register), then the HUD.
public static class MissionScene
{
    // What the units and objectives of a mission are built into.
    public sealed class Parts
    {
        public string SceneName;
        public MissionData Mission;
        public float Radius;
        public GameObject Managers, Ground, Canvas;
        public Transform Units, Objectives;
        public ObjectiveManager ObjectiveManager;
        public TutorialManager TutorialManager;   // the tutorial's scene only
        public UAV Drone;
    }

    private sealed class Level
    {
        public string Scene;
        public Color Ground;
        public bool Touchpad, Gyro;

        // Ground units a second per unit of stick: a touchpad's stick is the finger's move in one frame
        // over the screen's height, so it takes more to follow the finger.
        public float Sensitivity => Touchpad ? 3f : 0.05f;
    }

    private static readonly Level[] Levels =
    {
        new Level { Scene = "Level1nn", Ground = new Color(0.76f, 0.7f, 0.5f) },
        new Level { Scene = "Level1", Ground = new Color(0.8f, 0.68f, 0.45f) },
        new Level { Scene = "Level2", Ground = new Color(0.45f, 0.55f, 0.35f), Touchpad = true },
        new Level { Scene = "Level3", Ground = new Color(0.55f, 0.5f, 0.45f), Gyro = true },
    };

    private const float Radius = 250f;

    private static readonly Dictionary<string, Action<Parts>> _units = new Dictionary<string, Action<Parts>>();
    private static readonly Dictionary<string, Action<Parts>> _objectives = new Dictionary<string, Action<Parts>>();

    // A mission's units and objectives, built into its scene after the drone (a later call replaces an
    // earlier one).
    public static void Register(string sceneName, Action<Parts> units = null, Action<Parts> objectives = null)
    {
        if (units != null) _units[sceneName] = units;
        if (objectives != null) _objectives[sceneName] = objectives;
    }

    public static void RegisterScenes()
    {
        MissionPools.RegisterPrefabs();
        MissionHud.RegisterPrefabs();
        foreach (var level in Levels) EngineHost.RegisterScene(level.Scene, () => Build(level));
    }

    private static void Build(Level level)
    {
        var parts = new Parts
        {
            SceneName = level.Scene,
            Mission = Resources.LoadAll<MissionList>("Data/")[0].Missions.First(mission => mission.SceneName == level.Scene),
            Radius = Radius,
        };

        var managers = parts.Managers = Make("Managers");
        Add<DataContainer>(Make("DataContainer", managers));
        Add<MissionManager>(Make("MissionManager", managers));
        Add<LoadoutManager>(Make("LoadoutManager", managers));
        Add<UpgradeManager>(Make("UpgradeManager", managers));
        Add<LanguageManager>(Make("LanguageManager", managers));
        Add<UnitManager>(Make("UnitManager", managers));
        parts.ObjectiveManager = Add<ObjectiveManager>(Make("ObjectiveManager", managers), "_missionData", parts.Mission);
        Add<KillListener>(Make("KillListener", managers));
        var vision = Add<VisionManager>(Make("VisionManager", managers));
        if (parts.Mission.Tutorial)
            parts.TutorialManager = Add<TutorialManager>(Make("TutorialManager", managers), "_tutorialData", Asset<TutorialData>("Data/Missions/TutorialData"));
        Add<PoolManager>(Make("PoolManager", managers), "_pools", MissionPools.Pools());
        Add<SaveManager>(Make("SaveManager", managers));

        // The level's centre and circle (LevelHeight is its height), the ground and the scenery.
        Add<LevelBoundaries>(Make("LevelCenter"), "_radius", (int)Radius);
        parts.Ground = Make("Ground");
        parts.Ground.layer = LayerMask.NameToLayer("Terrain");
        var ground = Add<BoxCollider>(parts.Ground);
        ground.size = new Vector3(Radius * 2f + 100f, 1f, Radius * 2f + 100f);
        ground.center = new Vector3(0f, -0.5f, 0f);
        Paint(parts.Ground, level.Scene + "Ground", level.Ground);
        Add<TerrainView>(parts.Ground);
        var scenery = Make("Scenery");
        Scenery<GroundView>(scenery, "Road", new Vector3(0f, 0.01f, 40f), new Color(0.3f, 0.3f, 0.3f));
        Scenery<EnvironmentView>(scenery, "Rocks", new Vector3(-60f, 0f, 30f), new Color(0.5f, 0.45f, 0.4f));
        Scenery<CutoutEnvironmentView>(scenery, "Trees", new Vector3(50f, 0f, -40f), new Color(0.2f, 0.45f, 0.2f));

        var player = Make("Player");
        Add<Player>(player);
        Add<Loader>(player);

        // Made now so the objectives can put their panels in it; its scripts come last.
        parts.Canvas = UI("Canvas", null);
        var weapons = Drone(parts, out var cameraObject);
        CameraRig(parts.Drone, cameraObject, level.Sensitivity);
        Sticks(level);
        MissionHud.MissileCanvas();

        parts.Units = Make("Units").transform;
        parts.Objectives = Make("Objectives").transform;
        _units[level.Scene](parts);
        _objectives[level.Scene](parts);

        MissionHud.Build(parts, vision, weapons);
        MainMenuScene.LoadingCanvas();
    }

    private static void Paint(GameObject go, string name, Color color) =>
        Add<MeshRenderer>(go).sharedMaterial = new Material(Shader.Find("Standard")) { name = name, color = color };

    private static void Scenery<T>(GameObject parent, string name, Vector3 position, Color color) where T : ThermalView
    {
        var go = Make(name, parent);
        go.transform.position = position;
        Paint(go, name, color);
        Add<T>(go);
    }

    // The drone circles the level's centre high up. Its weapon container switches off the weapons its
    // slots leave out before they wake, so the UAV (added after them) collects only those it carries.
    private static Weapon[] Drone(Parts parts, out GameObject cameraObject)
    {
        var pivot = Make("DronePivot");
        Add<RotateAroundCenter>(pivot);
        var drone = Make("Drone", pivot);
        drone.layer = LayerMask.NameToLayer("Drone");
        drone.transform.localPosition = new Vector3(0f, 180f, -260f);
        Add<Rigidbody>(drone);
        Add<UAVHealth>(drone);
        var body = Make("Body", drone);
        body.layer = drone.layer;
        Add<BoxCollider>(body).size = new Vector3(3f, 1f, 3f);
        Paint(body, "Drone", Color.gray);

        // The camera rides the drone on its shaking pivot; the weapons turn with the camera, so they
        // shoot and drop along the crosshair's line.
        cameraObject = Make("MainCamera", Make("ShakingPivot", drone));
        cameraObject.transform.LookAt(Vector3.zero);
        var container = Make("Weapons", cameraObject);
        Add<UAVWeaponContainer>(container);
        Add<Loader>(container);
        var terrainAndUnits = (LayerMask)LayerMask.GetMask("Terrain", "Unit");

        var cannon = Make("Cannon", container);
        Add<CoolingResource>(cannon, "_maxheatTime", 1f, "_preCoolDownTime", 0.5f);
        var rifle = Add<UAVRifle>(cannon, "_mask", terrainAndUnits);
        Add<Loader>(cannon);
        var flash = Make("MuzzleFlash", cannon);
        Add<MuzzleFlash>(flash, "_rifle", rifle, "_particles", Particles(flash, "Particles"));
        var laser = Make("Laser", cannon);
        Add<LineRenderedLaser>(laser, "_rifle", rifle, "_allParticles", Particles(laser, "Beam"), "_laserHitParticles", Particles(laser, "HitParticles"));

        var missiles = Make("Missiles", container);
        Make("HardpointLeft", missiles).transform.localPosition = new Vector3(-1.5f, -0.5f, 0f);
        Make("HardpointRight", missiles).transform.localPosition = new Vector3(1.5f, -0.5f, 0f);
        Add<UAVRocketResource>(missiles);
        var launcher = Add<UAVRocketLauncher>(missiles);
        Add<Loader>(missiles);

        var bombs = Make("Bombs", container);
        bombs.transform.localPosition = new Vector3(0f, -1f, 0f);
        Add<UAVBombResource>(bombs);
        var bomber = Add<BombLauncher>(bombs, "_mask", (LayerMask)LayerMask.GetMask("Terrain"));
        Add<Loader>(bombs);

        var flares = Make("Flares", drone);
        Add<UAVFlareResource>(flares);
        Add<FlareLauncher>(flares, "_mask", (LayerMask)LayerMask.GetMask("Munition"));
        Add<FlareInput>(flares);
        Add<Loader>(flares);

        parts.Drone = Add<UAV>(drone, "_body", body.transform);
        Add<Loader>(drone);
        return new Weapon[] { rifle, launcher, bomber };
    }

    private static Transform Particles(GameObject parent, string name)
    {
        var go = Inactive(Make(name, parent));
        Add<ParticleSystem>(go);
        return go.transform;
    }

    // The camera looks at the camera centre, which eases after its logic point on the ground; the
    // small camera's narrower view picks the missiles' targets.
    private static void CameraRig(UAV drone, GameObject cameraObject, float sensitivity)
    {
        Add<ShakingPivot>(cameraObject.transform.parent.gameObject, "_health", drone.GetComponent<UAVHealth>(), "_uav", drone);
        var camera = Add<Camera>(cameraObject);
        camera.backgroundColor = new Color(0.55f, 0.7f, 0.85f);
        camera.farClipPlane = 2000f;
        Add<MainCamera>(cameraObject);
        Add<NoiseAndScratches>(cameraObject).enabled = false;
        Add<CameraJitterer>(cameraObject, "_health", drone.GetComponent<UAVHealth>());
        Add<ThermalSkybox>(cameraObject, "_thermalColor", new Color(0.15f, 0.15f, 0.15f));
        Add<WeaponZoomer>(cameraObject);
        var small = Make("SmallCamera", cameraObject);
        Add<Camera>(small).farClipPlane = 2000f;
        Add<SmallCamera>(small);

        var logic = Make("CameraLogic");
        var center = Make("CameraCenter");
        var target = Make("Target", center);
        Add<CameraTarget>(target);
        Add<CameraCenter>(center,
            "LogicTransform", logic.transform,
            "ChildTransform", target.transform,
            "Speed", 5f,
            "Sensitivity", new FloatVariable { name = "AimSensitivity", Value = sensitivity });

        var aim = Make("Aim");
        Add<CrosshairRay>(aim, "_mask", (LayerMask)LayerMask.GetMask("Terrain", "Unit"));
        Add<AutoTargetSystem>(aim);
    }

    // A finger moves the aim: from where it touched (DynamicJoystick) or by its last move
    // (TouchpadJoystick); the tilt adds to it while the finger is down (Gyrostick).
    private static void Sticks(Level level)
    {
        var joystick = Make("Joystick");
        if (level.Touchpad) Add<TouchpadJoystick>(joystick);
        else Add<DynamicJoystick>(joystick);
        Add<InertiaJoystick>(joystick, "_cameraDamp", new FloatVariable { name = "CameraDamp", Value = 8f });
        if (level.Gyro) Add<Gyrostick>(Make("Gyrostick"));
    }
}
