/*
 * Orbits this object around the level centre about world Y at 1.5 degrees per second.
 */
using UnityEngine;

public class RotateAroundCenter : MonoBehaviour
{
    private float _speed = 1.5f;
    private Transform _pivot;

    void Awake()
    {
        _pivot = LevelBoundaries.Transform;
    }

    void LateUpdate()
    {
        transform.RotateAround(_pivot.position, Vector3.up, Time.deltaTime * _speed);
    }
}
