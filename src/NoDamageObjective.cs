/*
 * Fails as soon as the UAV's health reports taking damage.
 */
using UnityEngine;

public class NoDamageObjective : Objective
{
    protected override void Awake()
    {
        base.Awake();
        UAV.Instance.Health.OnTakeDamage += (amount) => Fail();
    }
}
