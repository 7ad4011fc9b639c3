using UnityEngine;

// On foot: slow, but turns quickly.
public class Walk : Movement
{
    [SerializeField] private float _speed = 4f;
    [SerializeField] private float _turnRate = 10f;

    protected override float Speed => _speed;
    protected override float TurnRate => _turnRate;
}
