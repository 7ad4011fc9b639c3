using UnityEngine;

// On wheels or tracks: faster than walking, but turns slowly.
public class Drive : Movement
{
    [SerializeField] private float _speed = 10f;
    [SerializeField] private float _turnRate = 2f;

    protected override float Speed => _speed;
    protected override float TurnRate => _turnRate;
}
