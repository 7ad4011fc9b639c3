// On wheels or tracks: faster than walking, but turns slowly.
public class Drive : Movement
{
    protected override float Speed => 10f;
    protected override float TurnRate => 2f;
}
