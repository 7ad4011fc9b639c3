/*
 * Adds a child Weapon to a moving unit, binding it to its owner in Awake and exposing firing and
 * aiming that subclasses may override.
 */
using UnityEngine;

public abstract class ArmedUnit : MovingUnit
{
    [SerializeField] protected Transform WeaponBody;
    
    public Weapon Weapon { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        Weapon = GetComponentInChildren<Weapon>();
        Weapon.AttachToOwner(this);
    }

    public virtual bool Fire()
    {
        if (Weapon == null)
        {
            return false;
        }
        // Success means the weapon reported FireState.Fire; any other state counts as not fired.
        return Weapon.Fire() == FireState.Fire;
    }

    public virtual bool Aim(Vector3 target)
    {
        return false;
    }
}
