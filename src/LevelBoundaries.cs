/*
 * Defines the playable area as a sphere of _radius around this object. Static helpers give the
 * level height, the centre transform, an inside test and clamping of outside points.
 */
using UnityEngine;

public class LevelBoundaries : MonoBehaviour
{
    private static LevelBoundaries _instance;
    
    [SerializeField]
    private int _radius;

    public static float LevelHeight
    {
        get
        {
            if (_instance != null)
                return _instance.transform.position.y;

            Debug.LogWarning("No level Center found!");
            return 0;
        }
    }

    public static Transform Transform { get; private set; }

    void Awake()
    {
        _instance = this;
        Transform = transform;
    }

    public static Vector3 GetClosestPoint(Vector3 pos)
    {
        if (Vector3.Distance(_instance.transform.position, pos) < _instance._radius)
            return pos;

        // An outside point is pulled toward the centre to 0.999 of the radius but keeps its own
        // height. Example: centre at the origin, radius 10 and pos (20,0,0) give (9.99,0,0), just
        // inside the strict < test.
        Vector3 scaledPoint = _instance.transform.position +
                              (pos - _instance.transform.position).normalized * 0.999f * _instance._radius;
        scaledPoint.y = pos.y;
        return scaledPoint;
    }

    public static bool InBoundaries(Vector3 pos)
    {
        return (Vector3.Distance(_instance.transform.position, pos) < _instance._radius);
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, _radius);
    }
}
