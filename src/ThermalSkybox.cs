/*
 * Swaps the main camera's background between the serialized thermal color and the color captured
 * in Awake whenever VisionManager toggles thermal vision.
 */
using UnityEngine;

public class ThermalSkybox : MonoBehaviour
{
    [SerializeField] private Color _thermalColor = Color.gray;
    private Color _defaultColor;

    private void Awake()
    {
        _defaultColor = MainCamera.Camera.backgroundColor;
        VisionManager.Instance.OnThermalToggle += (thermalsOn) => Toggle(thermalsOn);
    }

    private void Toggle(bool thermalsOn)
    {
        MainCamera.Camera.backgroundColor = thermalsOn ? _thermalColor : _defaultColor;
    }
}
