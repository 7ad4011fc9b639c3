/*
 * Walking, organic armed unit whose aim turns the weapon body instantly toward the target.
 */
using UnityEngine;

public class Infantry : ArmedUnit
{
    protected override void AddMovement()
    {
        Movement = gameObject.AddComponent<Walk>();
    }

    protected override void Awake()
    {
        UnitType = UnitType.Infantry;
        Structure = Structure.Organic;
        base.Awake();
        // Movement exists only after base.Awake has called AddMovement.
        Movement.Init();
    }
    
    public override bool Aim(Vector3 target)
    {
        WeaponBody.transform.LookAt(target);
        return true;
    }
}
