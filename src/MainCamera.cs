/*
 * Exposes the main camera statically and broadcasts field-of-view changes, which SmallCamera
 * follows.
 */
using System;
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    public static MainCamera Instance;
    public static Camera Camera;

    public event Action<float> OnFOVChange;

    void Awake()
    {
        Instance = this;
        Camera = GetComponent<Camera>();
        // The empty handler lets ChangeFieldOfView invoke the event without a null check.
        OnFOVChange += fov => { };
    }

    public static void LookAt(Transform t)
    {
        Camera.transform.LookAt(t);
    }

    public static void ChangeFieldOfView(float fov)
    {
        Camera.fieldOfView = fov;
        Instance.OnFOVChange.Invoke(fov);
    }
}
