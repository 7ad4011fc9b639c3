// On foot: slow, but turns quickly.
public class Walk : Movement
{
    protected override float Speed => 4f;
    protected override float TurnRate => 10f;
}
