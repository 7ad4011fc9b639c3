using UnityEngine;

// The device's orientation from the gyroscope, in Unity's left-handed space.
public static class DeviceRotation
{
    public static Quaternion Get()
    {
        if (!Input.gyro.enabled)
            Input.gyro.enabled = true;

        // The gyroscope is right-handed: flipping z and w mirrors it, and the quarter turn about x
        // makes a device held upright look along Unity's forward.
        Quaternion attitude = Input.gyro.attitude;
        return Quaternion.Euler(90f, 0f, 0f) * new Quaternion(attitude.x, attitude.y, -attitude.z, -attitude.w);
    }
}
