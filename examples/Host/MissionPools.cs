using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

// The mission scenes' pooled prefabs, one per PoolType: each munition a root with its round script
// and trigger collider, its body first (with the rocket's thermal view), then its Explosion child (a
// trigger sphere of radius one that the launcher scales to the weapon's radius, and its fire with the
// additive-particle thermal view). Rounds that must touch the ground or an enemy missile carry a
// rigidbody; the rest are met by the units' rigidbodies. Areas go back to the pool on a timer.
public static class MissionPools
{
    private static readonly Dictionary<PoolType, GameObject> _prefabs = new Dictionary<PoolType, GameObject>();

    public static List<PoolManager.Pool> Pools()
    {
        var pools = new List<PoolManager.Pool>();
        foreach (var pair in _prefabs) pools.Add(new PoolManager.Pool { Type = pair.Key, Prefab = pair.Value });
        return pools;
    }

    public static void RegisterPrefabs()
    {
        _prefabs.Clear();
        int unit = LayerMask.GetMask("Unit"), ground = LayerMask.GetMask("Terrain"), drone = LayerMask.GetMask("Drone");

        Tracer(PoolType.LineRenderedBullet, new Color(1f, 0.8f, 0.3f));
        Tracer(PoolType.LineRenderedLaser, new Color(1f, 0.2f, 0.2f));
        var hit = Pooled(PoolType.BulletHitParticles);
        Add<ParticleSystem>(hit);
        Add<MeshRenderer>(hit).sharedMaterial = Material("BulletHit", Color.gray);
        Add<BulletHitView>(hit);

        var tankRound = Round(PoolType.TankRound, 0.5f, Color.yellow);
        Blast<Explosion>(tankRound);
        Add<TankRound>(tankRound, "_speed", 150f);

        var missile = Round(PoolType.UAVHomingMissile, 1f, Color.white);
        Add<Rigidbody>(missile);
        Blast<DamagedExplosion>(missile);
        Add<UAVMissile>(missile, "_speed", 300f, "_mask", (LayerMask)(unit | ground));

        var claw = Round(PoolType.ClawMissile, 1f, Color.white);
        Blast<DamagedExplosion>(claw);
        Add<ClawMissile>(claw, "_speed", 300f);
        Add<Loader>(claw);

        EnemyMissile(PoolType.EnemyMissile, 40f, 10, drone);
        EnemyMissile(PoolType.BossMissile, 50f, 20, drone);

        var flare = Round(PoolType.Flare, 1f, new Color(1f, 0.9f, 0.6f), typeof(FlareView));
        Add<Rigidbody>(flare);
        Blast<Explosion>(flare);
        Add<FlareRound>(flare, "_mask", (LayerMask)LayerMask.GetMask("Munition"));

        var bomb = Bomb<Bomb, DamagedExplosion>(PoolType.Bomb, 5f, false);
        var crater = Make("Crater", bomb.transform.GetChild(1));
        Add<MeshRenderer>(crater).sharedMaterial = Material("Crater", new Color(0.2f, 0.18f, 0.15f));
        Add<CraterView>(crater);
        Bomb<AirBurstBomb, DamagedExplosion>(PoolType.AirBurstBomb, 6f, true);
        var emp = Bomb<Emp, EmpExplosion>(PoolType.Emp, 5f, true);
        var trail = Add<TrailRenderer>(Make("Trail", emp));
        trail.sharedMaterial = Material("EmpTrail", new Color(0.3f, 0.8f, 1f));
        Set(emp.GetComponent<Emp>(), "_trail", trail);
        Bomb<Bomb, MiningExplosion>(PoolType.MiningBomb, 5f, false);
        Bomb<Bomb, FlamingExplosion>(PoolType.FlamingBomb, 5f, false);
        Bomb<Bomb, SmokingExplosion>(PoolType.SmokingBomb, 5f, false);

        // A mine waits for the next unit that walks or drives into its trigger; its blast is as wide.
        var mine = Round(PoolType.Mine, 8f, new Color(0.3f, 0.3f, 0.2f));
        var mineBlast = Blast<DamagedExplosion>(mine);
        Set(mineBlast, "_damage", 100);
        mineBlast.SetScale(8f);
        Add<Explosive>(mine);
        Add<MineArea>(mine);

        Area<FlameArea>(PoolType.FlameArea, 10f, 8f, new Color(1f, 0.4f, 0f), typeof(AdditiveParticleView), "_damageSpeed", 15f);
        Area<SmokeArea>(PoolType.SmokeArea, 15f, 10f, new Color(0.6f, 0.6f, 0.6f), typeof(SmokeView), "_slowDownFactor", 0.5f);

        // The EMP's sparks on a stunned unit (EmpView).
        var sparks = EngineHost.CreatePrefab("EmpEffect");
        Add<ParticleSystem>(Make("Sparks", sparks));
        EngineHost.RegisterPrefab("Prefabs/EmpEffect", sparks);
    }

    private static GameObject Pooled(PoolType type) => _prefabs[type] = EngineHost.CreatePrefab(type.ToString());

    private static Material Material(string name, Color color) => new Material(Shader.Find("Standard")) { name = name, color = color };

    private static void Tracer(PoolType type, Color color)
    {
        var tracer = Pooled(type);
        Add<LineRenderer>(tracer).sharedMaterial = Material(type.ToString(), color);
        Add<LineRenderedBullet>(tracer);
    }

    // The root with its trigger collider and its body (child 0).
    private static GameObject Round(PoolType type, float radius, Color color, System.Type view = null)
    {
        var root = Pooled(type);
        Trigger(root, radius);
        var body = Make("Body", root);
        Add<MeshRenderer>(body).sharedMaterial = Material(type.ToString(), color);
        body.AddComponent(view ?? typeof(RocketView));
        return root;
    }

    // Child 1: the blast, built at radius one. An air burst's blast is set on the ground and its fires
    // go off one after another around it.
    private static T Blast<T>(GameObject root, bool chain = false) where T : Explosion
    {
        var blast = Make("Explosion", root);
        Trigger(blast, 1f);
        if (!chain) Fire(blast, "Fire");
        var explosion = Add<T>(blast);
        if (!chain) return explosion;
        var offsets = new[] { Vector3.zero, new Vector3(0.5f, 0f, 0.3f), new Vector3(-0.4f, 0f, 0.5f), new Vector3(0.1f, 0f, -0.6f) };
        for (var i = 0; i < offsets.Length; i++) Fire(blast, "Blast" + i).transform.localPosition = offsets[i];
        Add<DelayedExplosions>(blast);
        Add<GroundPositioner>(blast);
        return explosion;
    }

    private static GameObject Fire(GameObject parent, string name)
    {
        var fire = Make(name, parent);
        Add<ParticleSystem>(fire);
        Add<MeshRenderer>(fire).sharedMaterial = Material("Fire", new Color(1f, 0.5f, 0.1f));
        Add<AdditiveParticleView>(fire);
        return fire;
    }

    // An enemy missile is on the Munition layer, where a tap's ray (FlareLauncher) finds it.
    private static void EnemyMissile(PoolType type, float speed, int damage, int mask)
    {
        var missile = Round(type, 6f, Color.red);
        missile.layer = LayerMask.NameToLayer("Munition");
        Set(Blast<DamagedExplosion>(missile), "_damage", damage);
        Add<EnemyMissile>(missile, "_speed", speed, "_mask", (LayerMask)mask);
    }

    // A bomb goes off on its height fuze; its blast shakes the camera.
    private static GameObject Bomb<TBomb, TBlast>(PoolType type, float fuzeHeight, bool chain) where TBomb : Bomb where TBlast : Explosion
    {
        var bomb = Round(type, 1f, Color.gray);
        Add<ExplosionShaker>(Blast<TBlast>(bomb, chain).gameObject);
        Add<TBomb>(bomb, "_fuzeHeight", fuzeHeight);
        return bomb;
    }

    private static void Area<T>(PoolType type, float radius, float time, Color color, System.Type view, params object[] fields) where T : MonoBehaviour
    {
        var area = Pooled(type);
        Trigger(area, radius);
        var cloud = Make("Cloud", area);
        Add<ParticleSystem>(cloud);
        Add<MeshRenderer>(cloud).sharedMaterial = Material(type.ToString(), color);
        cloud.AddComponent(view);
        Add<T>(area, fields);
        Add<TimedPoolee>(area, "_time", time);
    }
}
