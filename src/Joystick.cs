using UnityEngine;

// A stick driven by one finger on the screen: the first finger down takes it until it lifts.
public abstract class Joystick : Stick
{
    private int _fingerId;

    protected bool IsActive { get; private set; }

    public abstract void UpdateJoyStick(Vector2 inputPosition);

    // The position is handed over before the joystick turns active, so a new touch sets the centre.
    private void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                continue;
            if (IsActive && touch.fingerId != _fingerId)
                continue;

            _fingerId = touch.fingerId;
            UpdateJoyStick(touch.position);
            IsActive = true;
            return;
        }
        IsActive = false;
    }
}
