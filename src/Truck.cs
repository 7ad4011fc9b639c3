public class Truck : MovingUnit
{
    protected override void AddMovement()
    {
        Movement = gameObject.AddComponent<Drive>();
    }
    
    /// <summary>
    /// Structure is set after base.Awake, and UnitType is not set here.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        Structure = Structure.Mechanical;
        Movement.Init();
    }
}
