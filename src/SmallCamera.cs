/*
 * Keeps a disabled camera whose frustum, refreshed each frame, tells whether a collider's bounds
 * are in view. Its field of view is one third of the main camera's, so 60 becomes 20.
 */
using UnityEngine;

public class SmallCamera : MonoBehaviour
{
    private static Camera Camera;

    public static Plane[] FrustumPlanes { get; private set; }

    private void Awake()
    {
        Camera = GetComponent<Camera>();
        // Disabled so it renders nothing; its frustum planes still come from its settings.
        Camera.enabled = false;
    }

    private void Start()
    {
        MainCamera.Instance.OnFOVChange += (fov) => { ChangeFieldOfView(fov); };
        ChangeFieldOfView(MainCamera.Camera.fieldOfView);
    }

    private void Update()
    {
        if (!Camera)
            return;

        FrustumPlanes = GeometryUtility.CalculateFrustumPlanes(Camera);
    }

    public static bool InFrustum(Collider col)
    {
        return GeometryUtility.TestPlanesAABB(FrustumPlanes, col.bounds);
    }

    public void ChangeFieldOfView(float fov)
    {
        Camera.fieldOfView = fov / 3f;
    }
}
