using UnityEngine;

// Flies level at the height the unit had when it started.
public class Fly : Movement
{
    [SerializeField] private float _speed = 20f;
    [SerializeField] private float _turnRate = 3f;
    private float _height;

    protected override float Speed => _speed;
    protected override float TurnRate => _turnRate;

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
