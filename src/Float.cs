/*
 * Float comparison helpers: two values match when their difference is strictly below a threshold,
 * 0.01 by default, so 1.005 matches 1.0.
 */
using UnityEngine;

public static class Float {
    public static bool Approximately(float a, float b, float threshold) {
        return Mathf.Abs(a - b) < threshold;
    }

    public static bool Approximately(float a, float b) {
        return Approximately(a, b, 0.01f);
    }
}
