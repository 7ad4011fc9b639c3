/// <summary>
/// Static mechanical unit; type and structure are set before base.Awake runs.
/// </summary>
public class Building : Unit
{
    protected override void Awake()
    {
        UnitType = UnitType.Building;
        Structure = Structure.Mechanical;
        base.Awake();
    }
}
