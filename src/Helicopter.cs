/*
 * Flying, mechanical armed unit using Fly movement; its aim snaps the weapon body straight at the
 * target.
 */
using UnityEngine;

public class Helicopter : ArmedUnit
{
    [SerializeField] private Transform _mainBody;

    protected override void AddMovement()
    {
        Movement = gameObject.AddComponent<Fly>();
    }

    protected override void Awake()
    {
        UnitType = UnitType.Helicopter;
        Structure = Structure.Mechanical;
        base.Awake();
        // Init runs after base.Awake, which added the Fly component through AddMovement.
        Movement.Init();
    }

    public override bool Aim(Vector3 target)
    {
        WeaponBody.transform.LookAt(target);
        return true;
    }

    protected Vector3 GetBodyPosition()
    {
        return _mainBody.position;
    }
}
