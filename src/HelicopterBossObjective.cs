/*
 * Objective that tracks a two-stage boss. When the spawner produces the helicopter, the helicopter
 * becomes the target. Infantry dropped by the helicopter then replaces it as the target, and the
 * infantry's death completes the objective. Each stage flags the new unit as boss and announces it
 * through OnTargetChange, and the helicopter also receives the infantry navigation path.
 */
using System;
using UnityEngine;

public class HelicopterBossObjective : Objective, ITrackable
{
    [SerializeField] private Spawner _spawner;

    private BossHelicopter _helicopter;

    [SerializeField] private NavigationPath _infantryNavigationPath;
    private Unit _infantry;

    private Unit _target;

    public bool Boss => true;
    public Action<Unit> OnTargetChange { get; set; }

    protected override void Awake()
    {
        base.Awake();
        _spawner.OnSpawn += (unit) => { OnHelicopterSpawn(unit); };

        // An empty handler keeps the delegate non-null, so the invocations below need no null
        // check.
        OnTargetChange += (unit) => { };
    }

    private void OnHelicopterSpawn(Unit unit)
    {
        _helicopter = unit as BossHelicopter;
        _target = _helicopter;
        _helicopter.SetAsBoss(Boss);
        _helicopter.BossInfantryNavigationPath = _infantryNavigationPath;
        _helicopter.OnInfantrySpawn += (infantry) => OnInfantrySpawn(infantry);

        OnTargetChange(_target);
    }

    private void OnInfantrySpawn(Unit unit)
    {
        _infantry = unit;
        _target = _infantry;
        _infantry.OnDeath += (delay, weapon) => Complete();

        _infantry.SetAsBoss(Boss);
        OnTargetChange(_target);
    }

    public Unit GetTarget() => _target;

    protected override void Complete()
    {
        base.Complete();
        OnTargetChange(null);
    }

    protected override void Fail()
    {
        base.Fail();
        OnTargetChange(null);
    }
}
