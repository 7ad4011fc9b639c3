using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The drone's aim, weapons, flares and thermal vision in the mission scenes: the tutorial's on a
// first play (its loadout at the top level: Vulcan, Talon, Mk82, four flares), Mission1's from the
// hangar with the saved drone and bomb. The missions' units and objectives are swapped for
// GameTest's test targets: an enemy truck (80 health) and building (200) near the centre, and a rocket
// soldier (or, for the bombs' areas, a tank driving through the centre).
public class MissionWeaponsTests : GameTest
{
    private const string Camera = "DronePivot/Drone/ShakingPivot/MainCamera";

    [Fact]
    public void AFingerDragsTheCameraCentreWithInertiaInsideTheLevel()
    {
        Tutorial();
        var center = Find("CameraCenter").transform;
        var start = center.position;
        Do("touch 960 540");
        Do("drag 1060 540");
        Do("wait 1");
        Do("lift");
        var lifted = center.position;
        Do("wait 1");
        Assert.True(Vector3.Dot(lifted - start, MainCamera.Camera.transform.right) > 20f, "the drag did not move the aim right");
        Assert.True(Vector3.Distance(lifted, center.position) > 5f, "the aim did not glide on after the finger lifted");
        Assert.True(ScreenOffset(center.position).magnitude < 1f, "the camera does not look at the camera centre");

        Do("touch 960 540");
        Do("drag 960 640");
        Do("wait 12");
        Do("lift");
        Assert.InRange(Vector3.Distance(Find("LevelCenter").transform.position, center.position), 200f, 250f);
    }

    [Fact]
    public void TheDroneCarriesItsSavedSlotsAndTheButtonsZoomToTheChosenWeapon()
    {
        Mission1(",\"Upgradable.Sparrow_MaxWeapons\":1");
        var buttons = Screen("Canvas/Weapons");
        Assert.Contains("Cannon  [sprite CannonButton; button]", buttons);
        Assert.Contains("Missiles  [sprite MissilesButton; button]", buttons);
        Assert.Contains("Bombs  [sprite BombsButton; button (not interactable)]", buttons);
        Assert.Contains("[camera fov 8,", Screen(Camera));

        Assert.Null(Do("click Canvas/Weapons/Missiles"));
        Do("wait 1");
        Assert.Contains("[camera fov 12,", Screen(Camera));
        Assert.Equal(1f, InertiaJoystick.Instance.Strength);
        Assert.NotNull(Do("click Canvas/Weapons/Bombs"));
        Assert.Null(Do("click Canvas/Weapons/Cannon"));
        Do("wait 1");
        Assert.Contains("[camera fov 8,", Screen(Camera));
        Assert.Equal(0.5f, InertiaJoystick.Instance.Strength);
    }

    [Fact]
    public void HeldFireShootsUnderTheCrosshairUntilTheCannonOverheats()
    {
        Tutorial();
        var building = Unit("Building");
        var hits = new List<float>();
        building.Health.OnTakeDamage += hits.Add;
        AimAt(building.Body.position);
        Do("press Canvas/Fire");
        Do("wait 0.5");
        Assert.Contains("LineRenderedBullet(Clone)  [material LineRenderedBullet", Screen());
        Assert.Contains("Particles", Screen(Camera + "/Weapons/Cannon/MuzzleFlash"));
        // The Vulcan at its top level: about 10 rounds a second of 12 damage, on the building's 200.
        Assert.InRange(hits.Count, 4, 7);
        Assert.All(hits, share => Assert.Equal(12f / 200f, share, 4));
        // The pool lends the same few tracers for the fifteen rounds.
        var tracers = new HashSet<LineRenderedBullet>();
        for (var i = 0; i < 15; i++)
        {
            Do("wait 0.1");
            tracers.UnionWith(Object.FindObjectsOfType<LineRenderedBullet>());
        }
        Assert.InRange(tracers.Count, 1, 4);
        Assert.Contains("BulletHitParticles(Clone)", Screen());

        // Continuous fire heats it past its level (6 at the top) and locks it until it has cooled.
        Do("wait 38");
        Assert.DoesNotContain("Particles", Screen(Camera + "/Weapons/Cannon/MuzzleFlash"));
        Do("wait 3.5");
        Assert.DoesNotContain("BulletHitParticles(Clone)", Screen());
        Do("release Canvas/Fire");
        Do("wait 16");
        Do("press Canvas/Fire");
        Do("wait 0.5");
        Assert.Contains("BulletHitParticles(Clone)", Screen());
    }

    // The Lancer's beam replaces the tracers and shows only while fire is held; 8 damage a round.
    [Fact]
    public void TheLaserCannonShowsItsBeamOnlyWhileFiring()
    {
        Mission1(",\"Purchased.Lancer\":1", ",\"SavedCannon\":\"Lancer\"");
        var building = Unit("Building");
        var hits = new List<float>();
        building.Health.OnTakeDamage += hits.Add;
        AimAt(building.Body.position);
        Do("press Canvas/Fire");
        Do("wait 0.5");
        Assert.Equal("Laser\n  Beam\n  HitParticles\n", Screen(Camera + "/Weapons/Cannon/Laser"));
        Assert.DoesNotContain("LineRenderedBullet", Screen());
        Assert.NotEmpty(hits);
        Assert.All(hits, share => Assert.Equal(8f / 200f, share, 4));
        Do("release Canvas/Fire");
        Do("wait 0.2");
        Assert.Equal("Laser\n", Screen(Camera + "/Weapons/Cannon/Laser"));
    }

    [Fact]
    public void TheClawMissileBurstsOntoTheLockedTargets()
    {
        Tutorial();
        var truck = Unit("Truck");
        var building = Unit("Building");
        var hits = new List<string>();
        truck.Health.OnTakeDamage += share => hits.Add("truck " + share);
        building.Health.OnTakeDamage += share => hits.Add("building " + share);
        Assert.Null(Do("click Canvas/Weapons/Missiles"));
        Do("wait 1");
        AimAt((truck.Body.position + building.Body.position) / 2f);
        Assert.True(truck.Locked && building.Locked, "the two enemies in the small camera's view are not locked");
        var ammo = UAVRocketLauncher.Instance.Resource;
        Assert.Equal(2, ammo.Ammo);

        Assert.Equal("HardpointRight", FireFrom());
        Assert.Equal(1, ammo.Ammo);
        Do("wait 2");
        Assert.Equal(2, Screen().Split('\n').Count(line => line == "UAVHomingMissile(Clone)"));
        // The Talon at its top level does 75 damage to each.
        Assert.Equal(new[] { "building 0.375", "truck 0.9375" }, hits.OrderBy(hit => hit));
        Do("wait 0.5");
        Assert.Equal(2, ammo.Ammo);
        Assert.Equal("HardpointLeft", FireFrom());

        // The second hit kills the truck: its wreck is no longer a missile target, the building still is.
        Do("wait 2");
        Assert.Equal(2, hits.Count(hit => hit.StartsWith("truck")));
        Assert.True(truck, "the wreck is gone already");
        Assert.DoesNotContain(AutoTargetSystem.Instance.EnemyTargets, target => target == truck.Body);
        Assert.Contains(AutoTargetSystem.Instance.EnemyTargets, target => target == building.Body);
    }

    [Theory]
    // Each bomb's damage at level 0, on the truck's 80 health: the plain bomb's, the air burst's chain,
    // the mine laid beside the truck that the truck sets off.
    [InlineData("Mk82", 150f, "Crater  [material Crater", 0f)]
    [InlineData("Skyburst", 120f, "Blast3  [material Fire", 0f)]
    [InlineData("Minelayer", 100f, "Mine(Clone)", 5f)]
    public void FireDropsTheEquippedBombOntoTheCrosshair(string bomb, float damage, string shows, float aside)
    {
        Mission1(",\"Upgradable.Sparrow_MaxWeapons\":2", ",\"SavedBomb\":\"" + bomb + "\"");
        var truck = Unit("Truck");
        var hits = new List<float>();
        truck.Health.OnTakeDamage += hits.Add;
        Assert.Null(Do("click Canvas/Weapons/Bombs"));
        Do("wait 1");
        AimAt(truck.Body.position + Vector3.right * aside);
        Do("click Canvas/Fire");
        Do("wait 2.5");
        Assert.Contains(shows, Screen());
        Assert.Equal(damage / 80f, hits.FirstOrDefault(), 4);
    }

    [Theory]
    // A tank drives through the crosshair at 10 m/s, the bomb dropped ahead of it: the flame burns it
    // as it passes, the smoke halves its speed until it is through, the EMP stops it for 10 s with
    // its sparks on.
    [InlineData("Napalm", "FlameArea(Clone)", 10f, 0)]
    [InlineData("Smokescreen", "SmokeArea(Clone)", 5f, 10)]
    [InlineData("Pulse", "Sparks  [particles playing]", 0f, 13)]
    public void TheBombsAreasBurnSlowOrStopATankDrivingThrough(string bomb, string shows, float slowest, int fullSpeedAgain)
    {
        Mission1(",\"Upgradable.Sparrow_MaxWeapons\":2", ",\"SavedBomb\":\"" + bomb + "\"",
            parts => Units.Tank(parts.Units, new Vector3(-100f, 0f, 0f), true, Units.Path(parts.Units, "Road", new Vector3(200f, 0f, 0f))));
        var tank = Unit("Tank");
        var hits = new List<float>();
        tank.Health.OnTakeDamage += hits.Add;
        Assert.Null(Do("click Canvas/Weapons/Bombs"));
        AimAt(Vector3.zero);
        while (tank.transform.position.x < -40f) Do("wait 0.1");
        Do("click Canvas/Fire");
        var speeds = new List<float>();
        var seen = new HashSet<string>();
        for (var second = 0; second < 15; second++)
        {
            var x = tank.transform.position.x;
            Do("wait 1");
            speeds.Add(tank.transform.position.x - x);
            seen.UnionWith(Screen().Split('\n'));
        }
        Assert.Contains(seen, line => line.Contains(shows));
        Assert.Equal(slowest, speeds.Min(), 1);
        Assert.Equal(10f, speeds[fullSpeedAgain], 1);
        Assert.Equal(bomb == "Napalm", hits.Count > 2);
    }

    [Fact]
    public void ATapOnAnEnemyMissileLaunchesAFlareThatDefusesIt()
    {
        Tutorial();
        var flares = Find("DronePivot/Drone/Flares").GetComponent<UAVFlareResource>();
        Assert.Equal(4, flares.Ammo);
        // The launcher is marked from the start, its missile once it flies.
        for (var i = 0; i < 30 && Markers().Count < 2; i++) Do("wait 0.5");
        Do("wait 1");
        var missile = Object.FindObjectsOfType<EnemyMissile>().Single();
        Do("touch " + Markers()[1]);
        Do("lift");
        Assert.Equal(3, flares.Ammo);
        Assert.Contains("Flare(Clone)", Screen());
        Do("wait 2");
        Assert.True(missile.BeenDefused && missile.HasExploded, "the flare did not defuse the missile");
        Assert.Single(Markers());
        // The flare goes off once: its blast, once burnt out, is not set off again.
        var blast = Object.FindObjectsOfType<FlareRound>().Single().GetComponentInChildren<ParticleSystem>();
        blast.Stop();
        Do("wait 0.5");
        Assert.False(blast.isPlaying, "the flare went off again");
    }

    [Fact]
    public void TheThermalButtonSwapsEveryViewAndTheSkyAndBack()
    {
        Tutorial();
        AimAt(Unit("Truck").Body.position);
        Do("press Canvas/Fire");
        Do("wait 1.5");
        Do("release Canvas/Fire");

        Assert.Null(Do("click Canvas/Thermal"));
        Assert.Contains("ThermalVisionTerrainShader", Screen("Ground"));
        Assert.Contains("background (0.15, 0.15, 0.15)", Screen(Camera));
        Assert.Contains("ThermalVisionUnitShader", Screen("Units/Building"));
        Assert.Contains("ThermalVisionInfantryShader", Screen("Units/RocketSoldier"));
        Assert.Contains("ThermalVisionEnvironmentShader", Screen("Units/Truck"));
        Assert.Contains("ThermalVisionSmokeShader", Screen().Split('\n').First(line => line.StartsWith("BulletHitParticles")));

        Assert.Null(Do("click Canvas/Thermal"));
        Assert.Contains("Ground  [material Level1nnGround, color", Screen("Ground"));
        Assert.Contains("background (0.55, 0.70, 0.85)", Screen(Camera));
        // The dead truck stays dark.
        Assert.Contains("Body  [material Truck, color (0.09, 0.08, 0.06", Screen("Units/Truck"));
    }

    // A first play goes from the main menu's start straight into the tutorial's scene.
    private static void Tutorial()
    {
        MissionScene.Register("Level1nn", TestTargets, parts => { });
        Do("click Canvas/Start");
        Do("wait 1");
        Assert.Equal("Level1nn", Do("scene"));
    }

    // Mission1 with these saved ints and strings, and these units (the test targets if none).
    private void Mission1(string ints = "", string strings = "", System.Action<MissionScene.Parts> units = null) =>
        Enter("Mission1", ints, strings, units ?? TestTargets);

    private static Unit Unit(string name) => Object.FindObjectsOfType<Unit>().First(unit => unit.name == name);

    // The screen points of the missile canvas's markers, as their labels show them.
    private static List<string> Markers() =>
        Screen("MissileCanvas").Split('\n').Where(line => line.Contains("At  [text")).Select(line => line.Split('"')[1]).ToList();

    // A tap on fire, and the launcher's hardpoint the new missile leaves from (seen before the next
    // frame moves it, where the hardpoints were before the shot shook the camera).
    private static string FireFrom()
    {
        var points = UAVRocketLauncher.Instance.transform.Cast<Transform>().ToDictionary(point => point.name, point => point.position);
        EngineHost.Click("Canvas/Fire");
        var missile = Object.FindObjectsOfType<ClawMissile>().Single(claw => !claw.HasExploded).transform.position;
        return points.Single(point => point.Value == missile).Key;
    }
}
