// Stand-in for Unity's UnityEngine.Physics, RaycastHit, LayerMask, Collision and ContactPoint (plain C#; Unity is not here).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }

        // The hit body's transform: the collider's rigidbody's, else the collider's own (as Unity).
        public Transform transform
        {
            get
            {
                if (collider == null) return null;
                Rigidbody body = collider.attachedRigidbody;
                return body != null ? body.transform : collider.transform;
            }
        }
    }

    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int mask) => new LayerMask { value = mask };

        // The layer names of the project's settings, set by the host; -1 for a name that is not there.
        public static int NameToLayer(string layerName) =>
            string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(EngineHost.LayerNames, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public struct ContactPoint
    {
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        internal Collision(GameObject gameObject, ContactPoint[] contacts) { this.gameObject = gameObject; this.contacts = contacts; }

        // The other side: its rigidbody's object if it has one, else its collider's.
        public GameObject gameObject { get; }
        public ContactPoint[] contacts { get; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        // The nearest collider on the mask's layers along the ray, triggers included.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (Collider c in Candidates(layerMask))
            {
                if (!c.RaycastShape(ray, out float d) || d > maxDistance || (found && d >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c };
                found = true;
            }
            return found;
        }

        // Sweeps the box from center along direction against the colliders' bounds; fills results
        // nearest first and returns how many. Colliders the box overlaps at the start are hit at
        // distance 0 with a zero point (as Unity).
        public static int BoxCastNonAlloc(Vector3 center, Vector3 halfExtents, Vector3 direction, RaycastHit[] results,
            Quaternion orientation, float maxDistance, int layerMask)
        {
            Vector3 half = RotatedExtents(orientation, new Vector3(Math.Abs(halfExtents.x), Math.Abs(halfExtents.y), Math.Abs(halfExtents.z)));
            Bounds start = new Bounds(center, half * 2f);
            Ray ray = new Ray(center, direction);
            var hits = new List<RaycastHit>();
            foreach (Collider c in Candidates(layerMask))
            {
                Bounds b = c.bounds;
                if (start.Intersects(b))
                {
                    hits.Add(new RaycastHit { point = Vector3.zero, distance = 0f, collider = c });
                    continue;
                }
                Bounds grown = new Bounds(b.center, b.size + half * 2f);
                if (grown.IntersectRay(ray, out float d) && d <= maxDistance)
                    hits.Add(new RaycastHit { point = b.ClosestPoint(ray.GetPoint(d)), distance = d, collider = c });
            }
            hits.Sort((p, q) => p.distance.CompareTo(q.distance));
            int count = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = hits[i];
            return count;
        }

        private static IEnumerable<Collider> Candidates(int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if ((layerMask & (1 << c.gameObject.layer)) != 0) yield return c;
        }

        // Half extents of the world box around a box of half extents `half` turned by `rotation`.
        internal static Vector3 RotatedExtents(Quaternion rotation, Vector3 half)
        {
            Vector3 ax = rotation * Vector3.right, ay = rotation * Vector3.up, az = rotation * Vector3.forward;
            return new Vector3(
                Math.Abs(ax.x) * half.x + Math.Abs(ay.x) * half.y + Math.Abs(az.x) * half.z,
                Math.Abs(ax.y) * half.x + Math.Abs(ay.y) * half.y + Math.Abs(az.y) * half.z,
                Math.Abs(ax.z) * half.x + Math.Abs(ay.z) * half.y + Math.Abs(az.z) * half.z);
        }

        // Two colliders touching, seen from each side: the rigidbody objects are kept so that the
        // exit still reaches them when a side is gone.
        private struct Contact
        {
            public Collider A, B;
            public GameObject BodyA, BodyB;
        }

        private sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) p, (Collider, Collider) q) =>
                ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2) ||
                ReferenceEquals(p.Item1, q.Item2) && ReferenceEquals(p.Item2, q.Item1);
            public int GetHashCode((Collider, Collider) p) => RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
        }

        private static readonly PairComparer Pairs = new PairComparer();
        private static Dictionary<(Collider, Collider), Contact> _triggers = new Dictionary<(Collider, Collider), Contact>(Pairs);
        private static Dictionary<(Collider, Collider), Contact> _collisions = new Dictionary<(Collider, Collider), Contact>(Pairs);

        // Once a frame (CORE's loop, before Update). Overlapping colliders where one side has
        // a rigidbody (not the same one on both): with a trigger on either side they get
        // OnTriggerEnter/Stay/Exit(Collider), else OnCollisionEnter/Stay/Exit(Collision); each side's
        // message goes to its collider's object and to its rigidbody's object if that is another.
        // A pair ends (Exit) when the colliders part or one is inactive or destroyed.
        internal static void Step()
        {
            var colliders = new List<Collider>();
            var bodies = new List<Rigidbody>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                colliders.Add(c);
                bodies.Add(c.attachedRigidbody);
            }

            var triggers = new Dictionary<(Collider, Collider), Contact>(Pairs);
            var collisions = new Dictionary<(Collider, Collider), Contact>(Pairs);
            var messages = new List<(string name, Contact contact, bool trigger, bool touching)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if (ra == null && rb == null || ReferenceEquals(ra, rb) || !Overlap(a, b)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    var contact = new Contact { A = a, B = b, BodyA = ra != null ? ra.gameObject : null, BodyB = rb != null ? rb.gameObject : null };
                    var now = trigger ? triggers : collisions;
                    bool stay = (trigger ? _triggers : _collisions).ContainsKey((a, b));
                    now[(a, b)] = contact;
                    string kind = trigger ? "OnTrigger" : "OnCollision";
                    messages.Add((kind + (stay ? "Stay" : "Enter"), contact, trigger, true));
                }
            }
            foreach (var old in _triggers)
                if (!triggers.ContainsKey(old.Key)) messages.Add(("OnTriggerExit", old.Value, true, false));
            foreach (var old in _collisions)
                if (!collisions.ContainsKey(old.Key)) messages.Add(("OnCollisionExit", old.Value, false, false));
            _triggers = triggers;
            _collisions = collisions;

            foreach (var m in messages)
            {
                Contact c = m.contact;
                if (m.trigger)
                {
                    Send(c.A, c.BodyA, m.name, c.B);
                    Send(c.B, c.BodyB, m.name, c.A);
                }
                else
                {
                    Send(c.A, c.BodyA, m.name, Collide(c.B, c.BodyB, c.A, m.touching));
                    Send(c.B, c.BodyB, m.name, Collide(c.A, c.BodyA, c.B, m.touching));
                }
            }
        }

        private static void Send(Collider self, GameObject body, string message, object argument)
        {
            if (self == null) return;
            GameObject own = self.gameObject;
            if (own != null) own.SendMessage(message, argument);
            if (body != null && !ReferenceEquals(body, own)) body.SendMessage(message, argument);
        }

        // What `self` is told about `other`: one contact, its normal along the axis of least overlap,
        // pointing from other to self. No contacts on exit.
        private static Collision Collide(Collider other, GameObject otherBody, Collider self, bool touching)
        {
            GameObject otherObject = otherBody != null ? otherBody : other != null ? other.gameObject : null;
            if (!touching || other == null || self == null) return new Collision(otherObject, new ContactPoint[0]);
            Bounds s = self.bounds, o = other.bounds;
            Vector3 lo = Max(s.min, o.min), hi = Min(s.max, o.max), depth = hi - lo;
            int axis = depth.x <= depth.y && depth.x <= depth.z ? 0 : depth.y <= depth.z ? 1 : 2;
            Vector3 normal = Vector3.zero;
            normal[axis] = s.center[axis] >= o.center[axis] ? 1f : -1f;
            return new Collision(otherObject, new[] { new ContactPoint { normal = normal } });
        }

        private static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
        private static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));

        private static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                float r = sa.WorldRadius + sb.WorldRadius;
                return (sa.transform.position - sb.transform.position).sqrMagnitude <= r * r;
            }
            if (a is SphereCollider || b is SphereCollider)
            {
                SphereCollider s = a as SphereCollider ?? (SphereCollider)b;
                Collider box = ReferenceEquals(s, a) ? b : a;
                Vector3 c = s.transform.position;
                float r = s.WorldRadius;
                return (box.bounds.ClosestPoint(c) - c).sqrMagnitude <= r * r;
            }
            return a.bounds.Intersects(b.bounds);
        }
    }
}
