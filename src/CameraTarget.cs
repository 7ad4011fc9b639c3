/*
 * Keeps the main camera pointed at this object after each frame's movement.
 */
using UnityEngine;

public class CameraTarget : MonoBehaviour
{
    void LateUpdate()
    {
        MainCamera.LookAt(transform);
    }
}
