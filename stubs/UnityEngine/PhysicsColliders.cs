// Stand-in for Unity's UnityEngine.Collider, BoxCollider, SphereCollider and Rigidbody (plain C#; Unity is not here).
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        // The world-space box around the collider (from the transform's position, rotation and lossy scale).
        public abstract Bounds bounds { get; }

        // A hit from outside only: a ray that starts inside the collider does not hit it (as Unity).
        internal abstract bool RaycastShape(Ray ray, out float distance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
                Vector3 world = transform.position + transform.rotation * Vector3.Scale(center, transform.lossyScale);
                return new Bounds(world, Physics.RotatedExtents(transform.rotation, half) * 2f);
            }
        }

        internal override bool RaycastShape(Ray ray, out float distance) => bounds.IntersectRay(ray, out distance) && distance > 0f;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public override Bounds bounds => new Bounds(transform.position, Vector3.one * (2f * WorldRadius));

        internal override bool RaycastShape(Ray ray, out float distance)
        {
            Vector3 c = transform.position, oc = ray.origin - c;
            float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
            distance = 0f;
            if (cc <= 0f || disc < 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            return distance > 0f;
        }
    }

    // Marks a body: colliders on its object and below it belong to it (attachedRigidbody), and trigger
    // and collision messages need one on either side. It moves only through its transform.
    public class Rigidbody : Component
    {
    }
}
