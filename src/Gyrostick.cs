/*
 * Stick driven by device sensors. Horizontal input is accelerometer x with a 0.1 dead zone, and
 * vertical input is always zero. Helpers derive a roll angle from the device rotation.
 */
using UnityEngine;

public class Gyrostick : Stick {
    protected override Vector2 GetInput() {
        return new Vector2(Mathf.Abs(Input.acceleration.x) < 0.1f ? 0 : Input.acceleration.x, 0f);
    }

    public static float GyroEulerZ() {
        Quaternion referenceRotation = Quaternion.identity;
        Quaternion currentRotation = DeviceRotation.Get();

        Quaternion forwardRotation = Quaternion.FromToRotation(referenceRotation * Vector3.forward, currentRotation * Vector3.forward);
        // Removes the rotation that swings the forward axis, leaving only the twist about it; that
        // twist's z Euler angle is returned between 0 and 360.
        return (Quaternion.Inverse(forwardRotation) * currentRotation).eulerAngles.z;
    }

    private static float ClampEuler(float euler) {
        if (euler <= 90f && euler >= -90f) { return euler; }

        // Truncates to whole degrees before wrapping: 300.7 becomes 300, which returns 300 minus
        // 360, that is -60; 135 and -200 (wrapped to 160) both give 90.
        euler = (int)euler % 360;
        if (euler < 0) {
            euler += 360;
        }

        if (euler > 90f && euler < 180f) {
            return 90;
        } else if (euler > 180f && euler < 270f) { 
            return -90;
        } else if (euler > 270f && euler < 360) {
            return euler - 360;
        }

        return euler;
    }
}
