// Stand-in for Unity's UnityEngine.Camera and GeometryUtility (plain C#; Unity is not here).
using System;

namespace UnityEngine
{
    // A perspective camera looking along its transform's +Z; screen points in pixels from the
    // bottom-left corner of the screen (Screen.width × Screen.height).
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

        public float aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;

        // What the screen shows of it: its field of view and its background colour.
        internal override string Describe() => enabled
            ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "camera fov {0:0.#}, background ({1:0.00}, {2:0.00}, {3:0.00})", fieldOfView, backgroundColor.r, backgroundColor.g, backgroundColor.b)
            : null;

        private float TanHalfFov => (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        // From the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = TanHalfFov;
            float nx = Screen.width > 0 ? position.x / Screen.width * 2f - 1f : 0f;
            float ny = Screen.height > 0 ? position.y / Screen.height * 2f - 1f : 0f;
            Vector3 local = new Vector3(nx * tan * aspect, ny * tan, 1f);
            Quaternion rotation = transform.rotation;
            return new Ray(transform.position + rotation * (local * nearClipPlane), rotation * local);
        }

        // x, y in pixels, z the depth along the camera's forward axis in world units.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = TanHalfFov;
            float nx = local.x / (local.z * tan * aspect), ny = local.y / (local.z * tan);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public static class GeometryUtility
    {
        // Unity's order: left, right, bottom, top, near, far; normals point into the frustum.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Quaternion r = camera.transform.rotation;
            Vector3 p = camera.transform.position, forward = r * Vector3.forward;
            float tanV = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), tanH = tanV * camera.aspect;
            return new[]
            {
                new Plane(r * new Vector3(1f, 0f, tanH), p),
                new Plane(r * new Vector3(-1f, 0f, tanH), p),
                new Plane(r * new Vector3(0f, 1f, tanV), p),
                new Plane(r * new Vector3(0f, -1f, tanV), p),
                new Plane(forward, p + forward * camera.nearClipPlane),
                new Plane(-forward, p + forward * camera.farClipPlane),
            };
        }

        // False when the box lies wholly behind one of the planes.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal, e = bounds.extents;
                float reach = Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z;
                if (plane.GetDistanceToPoint(bounds.center) + reach < 0f) return false;
            }
            return true;
        }
    }
}
