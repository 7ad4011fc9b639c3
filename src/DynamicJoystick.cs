/*
 * Virtual joystick whose center is anchored at the input position while inactive. It reports the
 * direction from that center to the latest position.
 */
using UnityEngine;

public class DynamicJoystick : Joystick {
    private static Vector2 _joystickCenter = Vector2.zero;
    private static Vector2 _joyStickPosition = Vector2.zero;

    public override void UpdateJoyStick(Vector2 inputPosition) {
        if (!IsActive) {
            _joystickCenter = inputPosition;
        }

        _joyStickPosition = inputPosition;
    }

    protected override Vector2 GetInput() {
        if (!IsActive) { return Vector2.zero; }

        // Offsets saturate at length one: center (100,100) and position (100,300) give (0,200),
        // which is clamped to (0,1).
        return Vector2.ClampMagnitude(_joyStickPosition - _joystickCenter, 1f);
    }
}
