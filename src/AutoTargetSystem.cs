/*
 * Each frame, chooses which enemies the drone locks. Enemies seen by SmallCamera are sorted by
 * distance to the crosshair hit. The nearest MaximumTargets are locked and the rest unlocked.
 * EnemyTargets holds the locked units' Body transforms. The limit comes from the selected UAV
 * weapon and stays zero, locking nothing, until a MissileData weapon is chosen.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoTargetSystem : MonoBehaviour
{
    public static AutoTargetSystem Instance; 
    
    private List<Unit> TargetsInFrustum;
    public List<Transform> EnemyTargets { get; private set; }

    public int MaximumTargets { get; private set; }

    private void Awake()
    {
        Instance = this;
        TargetsInFrustum = new List<Unit>();
        EnemyTargets = new List<Transform>();

        // UAV.Instance must already be set when this Awake runs.
        UAV.Instance.OnWeaponSelect += weapon => { ChangeWeapon(weapon); };
    }

    private void Update()
    {
        DetectTargets();
        SortTargets();
        AddTargets();
    }

    private void ChangeWeapon(IDroneWeapon weapon)
    {
        // This is an exact type match, so other weapon data, including subclasses of MissileData,
        // keep the previous limit.
        if(weapon.WeaponData.GetType() != typeof(MissileData))
            return;

        MaximumTargets = (weapon.WeaponData as MissileData).MaximumTargets;
    }

    private void DetectTargets()
    {
        TargetsInFrustum.Clear();

        foreach (Unit target in UnitManager.EnemyList)
        {
            if (SmallCamera.InFrustum(target.GetComponentInChildren<Collider>()) && target.gameObject.activeInHierarchy)
                TargetsInFrustum.Add(target);
            else
                target.TargetUnlock();
        }
    }

    private void SortTargets()
    {
        TargetsInFrustum.Sort(CrosshairRay.Instance);
    }

    private void AddTargets()
    {
        EnemyTargets.Clear();
        int targets = 0;

        foreach (Unit possibleTarget in TargetsInFrustum)
        {
            // Example: with a limit of 3 and five enemies in view, the three nearest are locked
            // and the other two unlocked.
            if (targets < MaximumTargets)
            {
                targets++;
                EnemyTargets.Add(possibleTarget.Body);
                possibleTarget.TargetLock();
            }
            else
            {
                possibleTarget.TargetUnlock();
            }
        }
    }
}
