/*
 * Touchpad-style input that reports how far the touch moved since the previous update, as a
 * fraction of screen height.
 */
using UnityEngine;

public class TouchpadJoystick : Joystick {
    private static Vector2 _lastJoystickPosition = Vector2.zero;
    private static Vector2 _joyStickPosition = Vector2.zero;

    public override void UpdateJoyStick(Vector2 inputPosition) {
        if (!IsActive) {
            _lastJoystickPosition = inputPosition;
            _joyStickPosition = inputPosition;
        } else {
            _lastJoystickPosition = _joyStickPosition;
            _joyStickPosition = inputPosition;
        }
    }

    protected override Vector2 GetInput() {
        if (!IsActive) { return Vector2.zero; }

        // A 54-pixel move on a 1080-pixel-high screen gives 0.05. The first update while inactive
        // sets both positions equal, so motion starts from zero.
        return (_joyStickPosition - _lastJoystickPosition) / Screen.height;
    }
}
