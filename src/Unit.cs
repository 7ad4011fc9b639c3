/*
 * Base for the unit classes. Awake registers the unit with UnitManager, and Start attaches a death
 * view chosen from Structure and UnitType. Dying destroys the object after the given delay. Target
 * locking keeps a flag and reports only changes through OnTargetLock.
 */
using System;
using UnityEngine;

public abstract class Unit : Actor
{
    public bool Locked { get; private set; }

    public event Action<bool> OnTargetLock;

    public UnitType UnitType { get; protected set; }

    public Structure Structure { get; protected set; }

    public bool IsBoss { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        OnTargetLock += locked => { };
        Spawn();
    }

    protected virtual void Start()
    {
        // Runs in Start so the Structure and UnitType set in subclass Awake methods are already in
        // place.
        AssignDeath();
    }

    private void AssignDeath()
    {
        //OBJECT DEATHS
        switch (Structure)
        {
            //ORGANIC DEATHS
            case Structure.Organic:
                gameObject.AddComponent<OrganicDeathView>();
                break;
            case Structure.Mechanical:
            // Mechanical and any other structure share this branch: helicopters fall, everything
            // else explodes.
            default:
                //FALLING
                if (UnitType == UnitType.Helicopter)
                {
                    gameObject.AddComponent<HelicopterDeathView>();
                    return;
                }

                //EXPLOSIVE
                gameObject.AddComponent<ExplosiveDeathView>();
                break;
        }
    }

    protected virtual void Spawn()
    {
        UnitManager.AddToList(this);
    }

    protected override void Die(float delay)
    {
        base.Die(delay);
        Destroy(gameObject, delay);
    }

    public void SetAsBoss(bool boss)
    {
        IsBoss = boss;
    }

    public void TargetLock()
    {
        // Repeated calls change nothing, so AutoTargetSystem can lock every frame while listeners
        // hear only changes.
        if (Locked)
            return;

        Locked = true;
        OnTargetLock.Invoke(true);
    }

    public void TargetUnlock()
    {
        if (!Locked)
            return;

        Locked = false;
        OnTargetLock.Invoke(false);
    }
}
