/*
 * Moves an invisible logic point with the joystick, clamped inside the level radius. This object
 * eases toward that point and faces away from the main camera. Input is relative to the camera's
 * horizontal facing, since LookRotation with Vector3.up keeps transform.right level.
 */
using UnityEngine;

public class CameraCenter : MonoBehaviour
{
    public static CameraCenter Instance;

    private Vector3 _movementDirection;

    public Transform LogicTransform;
    public Transform ChildTransform;
    public float Speed;
    public FloatVariable Sensitivity;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, LogicTransform.position, Time.deltaTime * Speed);
    }

    void LateUpdate()
    {
        transform.rotation = Quaternion.LookRotation(transform.position - MainCamera.Camera.transform.position, Vector3.up);
        
        Vector3 forward = new Vector3(transform.forward.x, 0, transform.forward.z).normalized;

        _movementDirection = (forward * InertiaJoystick.GetVertical() + transform.right * InertiaJoystick.GetHorizontal());
        
        // Scaling by Screen.height makes the same joystick input cover more world distance on
        // taller screens.
        LogicTransform.Translate(_movementDirection * Sensitivity.Value * Screen.height * Time.deltaTime, Space.World);
        
        LogicTransform.position = LevelBoundaries.GetClosestPoint(LogicTransform.position);
    }
}
