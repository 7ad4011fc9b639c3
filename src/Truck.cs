public class Truck : MovingUnit
{
    protected override void AddMovement()
    {
        Movement = gameObject.AddComponent<Drive>();
    }
    
    /// <summary>
    /// UnitType is set before base.Awake, Structure after it.
    /// </summary>
    protected override void Awake()
    {
        UnitType = UnitType.Truck;
        base.Awake();
        Structure = Structure.Mechanical;
        Movement.Init();
    }
}
