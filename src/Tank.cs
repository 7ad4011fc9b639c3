/*
 * Driving, mechanical armed unit whose turret turns gradually toward targets, and only about its
 * vertical axis.
 */
using UnityEngine;

public class Tank : ArmedUnit
{
    protected override void AddMovement()
    {
        Movement = gameObject.AddComponent<Drive>();
    }

    protected override void Awake()
    {
        UnitType = UnitType.Tank;
        Structure = Structure.Mechanical;
        base.Awake();
        Movement.Init();
    }

    public override bool Aim(Vector3 target)
    {
        // Looks from the tank's own position, eases by deltaTime * 2 per frame, then drops pitch
        // and roll. It returns true even before the turret faces the target.
        WeaponBody.transform.rotation = Quaternion.Lerp(WeaponBody.transform.rotation, Quaternion.LookRotation(target - transform.position, WeaponBody.transform.up), Time.deltaTime * 2);
        WeaponBody.transform.eulerAngles = new Vector3(0, WeaponBody.transform.eulerAngles.y, 0);
        return true;
    }
}
