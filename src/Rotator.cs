/*
 * Spins the object about one local axis, rotating only on alternate frames at double speed so the
 * average rate stays about _speed degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    [SerializeField] private float _speed = 5;

    [SerializeField] private Axis _axis = Axis.Y;
    
    private bool _turned;

    private Vector3 _vector => _axis == Axis.X ? Vector3.right : _axis == Axis.Y ? Vector3.up : Vector3.forward;
    
    void Update()
    {
        if(_turned)
            transform.Rotate(_vector * Time.deltaTime * _speed * 2);

        _turned = !_turned;
    }

    private enum Axis
    {
        X, Y, Z
    }
}
