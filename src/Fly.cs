using UnityEngine;

// Flies level at the height the unit had when it started.
public class Fly : Movement
{
    private float _height;

    protected override float Speed => 20f;
    protected override float TurnRate => 3f;

    public override void Init()
    {
        base.Init();
        _height = transform.position.y;
    }

    protected override Vector3 Destination(Vector3 point)
    {
        return new Vector3(point.x, _height, point.z);
    }
}
