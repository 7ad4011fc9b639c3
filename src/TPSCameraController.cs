/*
 * Flies a drone rig forward at FlightSpeed and turns it with horizontal input, banking the drone
 * body. Each Update reads input into X, builds a target body rotation from the input and the
 * parent's yaw, and eases the body toward it. It then moves the parent forward along its heading
 * and yaws it about world up.
 */
using UnityEngine;

public class TPSCameraController : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    public static TPSCameraController Instance;
    public float X
    {
        get;
        set;
    }
    public float FlightSpeed;
    public Transform _parentTransform;
    public Transform _droneBodyTransform;
    public Transform _cameraTransform;
    Vector3 _cameraStartPosition;
    Vector3 normalizedRotation;
    Quaternion cameraLookRot;
    Quaternion bodyLookRot;
    void Awake()
    {
        Instance = this;
        _cameraStartPosition = _cameraTransform.localPosition;
    }
    void Update()
    {
        float Y = 0;
        X = InputHandler.GetHorizontal();
        bodyLookRot = Quaternion.LookRotation(_droneBodyTransform.forward, _droneBodyTransform.up) * Quaternion.Euler(_droneBodyTransform.up * 90);
        cameraLookRot = Quaternion.LookRotation(_droneBodyTransform.forward, _droneBodyTransform.up);
        // Bank scales with the size of X. At X 0 the up vector stays world up; at X 1 it becomes
        // up plus 0.8 right, mirrored for negative X. The result is turned 90 degrees and by the
        // parent's yaw.
        bodyLookRot = Quaternion.LookRotation(Vector3.Lerp(Vector3.forward, Vector3.forward + Vector3.down / 4, Mathf.Abs(Y)), Vector3.Lerp(Vector3.up, Vector3.up + Vector3.right / 1.25f * Mathf.Sign(X), Mathf.Abs(X))) * Quaternion.Euler(Vector3.up * 90) * Quaternion.Euler(_parentTransform.eulerAngles.y * Vector3.up);
        cameraLookRot *= Quaternion.Euler(-Vector3.forward * Mathf.Lerp(0, 40 * Mathf.Sign(X), Mathf.Abs(X)));
        normalizedRotation = cameraLookRot.eulerAngles;
        normalizedRotation.x = 20;
        normalizedRotation.y = 0;
        cameraLookRot = Quaternion.Euler(normalizedRotation);
        // Covers only deltaTime × 1.25 of the remaining gap each frame, so the bank eases in
        // instead of snapping.
        _droneBodyTransform.rotation = Quaternion.Lerp(_droneBodyTransform.rotation, bodyLookRot, Time.deltaTime * 1.25f);
        _parentTransform.Translate(Vector3.forward * Time.deltaTime * FlightSpeed);
        // The turn rate is 4 degrees per second per unit of input; full input yaws 4 degrees per
        // second.
        _parentTransform.RotateAround(_parentTransform.position, Vector3.up * 2, Time.deltaTime * 4 * X);
    }
}
