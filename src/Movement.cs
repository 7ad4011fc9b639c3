using UnityEngine;

// Moves its unit toward a point at the kind's own speed, turning to face the way it goes, upright
// on the surface it stands on.
public abstract class Movement : MonoBehaviour
{
    public Vector3 SurfaceAlignVector { get; set; }

    protected abstract float Speed { get; }

    // How fast it turns toward its way: the share of the remaining turn made per second.
    protected abstract float TurnRate { get; }

    public virtual void Init()
    {
        SurfaceAlignVector = Vector3.up;
    }

    // Where the unit actually heads for a path point; flying keeps its own height.
    protected virtual Vector3 Destination(Vector3 point)
    {
        return point;
    }

    // One frame of movement; a factor of 0.5 halves the speed. True once the point is reached.
    public bool MoveTowards(Vector3 point, float speedFactor)
    {
        Vector3 destination = Destination(point);
        Vector3 direction = destination - transform.position;
        Vector3 forward = direction - Vector3.Project(direction, SurfaceAlignVector);
        if (forward != Vector3.zero)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(forward, SurfaceAlignVector), TurnRate * Time.deltaTime);
        }

        transform.position = Vector3.MoveTowards(transform.position, destination, Speed * speedFactor * Time.deltaTime);
        return transform.position == destination;
    }
}
