/*
 * Smooths touch input into a value that coasts after the finger lifts. While touching it copies
 * InputHandler's 2D input; without a touch it eases toward zero each frame. Values are read
 * through static getters on the last instance to run Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Joystick))]
public class InertiaJoystick : MonoBehaviour {
    public static InertiaJoystick Instance;

    public float Strength = 3f;
    private Vector2 _currentInput;
    [SerializeField, Range(0, 15f)]
    public float NO_INPUT_CAMERA_DAMP = 8f;
    [SerializeField, Range(0, 15f)]
    public float IDLE_INPUT_CAMERA_DAMP = 10f;
    [SerializeField, Range(0, 15f)]
    public float INPUT_CAMERA_DAMP = 0.3f;
    [SerializeField]
    private FloatVariable _cameraDamp;

    private void Awake() {
        Instance = this;
    }

    private void Update() {
        if (!InputHandler.GetTouch()) {
            // Snapping to zero below 0.001 ends the lerp's endless tail.
            if (Vector2.Distance(Vector2.zero, _currentInput) < 0.001f) {
                _currentInput = Vector2.zero;
                return;
            }
            // The lerp factor is deltaTime times Strength times the damp value. With 0.016 s,
            // Strength 3 and damp 8 the factor is 0.384, keeping about 62% per frame.
            _currentInput = Vector2.Lerp(_currentInput, Vector2.zero, Time.deltaTime * Strength * _cameraDamp.Value);
        } else {
            _currentInput = InputHandler.Get2DInput();
        }
    }

    public static float GetHorizontal() {
        return Instance._currentInput.x;
    }

    public static float GetVertical() {
        return Instance._currentInput.y;
    }
}
