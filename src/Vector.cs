/*
 * Helpers for the world-space distance between the positions of two components or transforms, and
 * for detecting a Vector3 with any NaN component.
 */
using UnityEngine;


public static class Vector {
    public static float Distance(MonoBehaviour a, MonoBehaviour b) {
        return Distance(a.transform, b.transform);
    }
    public static float Distance(Transform a, Transform b) {
        return Vector3.Distance(a.position, b.position);
    }

    public static bool IsNaN(Vector3 vector) {
        return float.IsNaN(vector.x) || float.IsNaN(vector.y) || float.IsNaN(vector.z);
    }
}
