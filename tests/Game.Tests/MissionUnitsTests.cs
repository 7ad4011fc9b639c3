using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The mission scenes' enemy units, and the damage they do to the drone.
public class MissionUnitsTests : GameTest
{
    private const string Camera = "DronePivot/Drone/ShakingPivot/MainCamera";

    [Fact]
    public void EnemiesMoveFireAndDieWithTheirDeathViews()
    {
        Do("click Canvas/Start");
        Do("wait 1");
        Assert.Equal("Level1nn", Do("scene"));
        var patrol = Find("Units/Patrol").transform;
        var start = patrol.position;
        var seen = new HashSet<string>();
        for (var i = 0; i < 100; i++)
        {
            Do("wait 0.1");
            seen.UnionWith(Screen().Split('\n'));
        }
        // The patrol walks its path at 4 m/s; the soldier's tracers, the tank's rounds and, after the
        // launcher's delay, a rocket fly at the drone.
        Assert.InRange(Vector3.Distance(start, patrol.position), 39f, 41f);
        foreach (var round in new[] { "LineRenderedBullet(Clone)", "TankRound(Clone)", "EnemyMissile(Clone)" })
            Assert.Contains(seen, line => line.StartsWith(round));

        AimAt(Find("Units/Infantry/Body").transform.position);
        Do("press Canvas/Fire");
        Do("wait 0.5");
        Do("release Canvas/Fire");
        Assert.Contains("Body  [material Infantry, color (0.09, 0.08, 0.06, 1.00); pose Death]", Screen("Units/Infantry"));
        Do("wait 4");
        Assert.Equal("no object at Units/Infantry", Screen("Units/Infantry"));
    }

    [Fact]
    public void EnemyHitsWearTheDroneDownUntilItDiesAndTheMissionFails()
    {
        // Mission1 with the Sparrow's armour at its second level (125).
        Enter("Mission1", ",\"Upgradable.Sparrow_Armor\":1");
        var shares = new List<float>();
        UAV.Instance.Health.OnTakeDamage += shares.Add;
        for (var i = 0; i < 100 && shares.Count == 0; i++) Do("wait 0.1");
        // Each hit jitters the camera and shakes its pivot; a soldier's round takes 1 of the 125.
        Assert.Contains("noise and scratches", Screen(Camera));
        Do("wait 0.1");
        Assert.NotEqual(Vector3.zero, Find("DronePivot/Drone/ShakingPivot").transform.localPosition);
        for (var i = 0; i < 300 && shares.Sum() < 1f; i++) Do("wait 1");
        Assert.Contains(shares, share => Mathf.Abs(share - 1f / 125f) < 1e-4f);

        // At zero the drone dies, the noise stays, and with the main objectives not done the mission
        // fails, not saved as completed.
        Do("wait 2");
        Assert.Contains("noise and scratches", Screen(Camera));
        Assert.Contains("Title  [text \"Mission failed\"]", Screen("Canvas/MissionFailed"));
        Assert.DoesNotContain("Mission.Mission1\": 2", File.ReadAllText(PrefsFile));
    }

    [Fact]
    public void Mission2sUnitsHealSpawnAndFallAsTheirKindsDo()
    {
        Enter("Mission2");
        Assert.Contains("pose Wounded", Screen("Units/WoundedSoldier/Body"));
        var gunship = Find("Units/Gunship").GetComponent<Unit>();
        Do("wait 10");
        // The medic has healed the soldier out of his pose; the gunship has flown its path; the
        // infinite spawner has sent its two soldiers, and one of them is killed.
        Assert.DoesNotContain("pose Wounded", Screen("Units/WoundedSoldier/Body"));
        Assert.True(Vector3.Distance(new Vector3(-40f, 50f, 40f), gunship.transform.position) < 0.1f, "the gunship did not fly its path");
        Assert.Equal(2, Spawned().Length);
        Spawned()[0].TakeDamage(1000f, null);

        // Shot down, the gunship falls for its clip's 2.5 s, its rotors stop and it explodes.
        gunship.TakeDamage(1000f, null);
        var rotor = Find("Units/Gunship/Body/MainRotor").transform;
        Do("wait 2");
        Assert.Contains("pose Death", Screen("Units/Gunship/Body"));
        Assert.DoesNotContain("Explosion", Screen("Units/Gunship"));
        Do("wait 1");
        Assert.Contains("Fire  [particles playing]", Screen("Units/Gunship"));
        var stopped = rotor.localEulerAngles;
        Do("wait 0.3");
        Assert.Equal(stopped, rotor.localEulerAngles);
        // The dead soldier is gone and the spawner has replaced him: two again, no more.
        Do("wait 4");
        Assert.Equal(2, Spawned().Length);
    }

    private static Unit[] Spawned() => Object.FindObjectsOfType<Unit>().Where(unit => unit.name == "Infantry(Clone)").ToArray();
}
