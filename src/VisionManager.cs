/*
 * Keeps the thermal vision switch, telling every subscriber on each toggle, and builds darkened
 * copies of materials on request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VisionManager : MonoBehaviour
{
    // Share of the original colour a dead body keeps.
    private const float DarkShade = 0.2f;

    public static VisionManager Instance;
    public bool ThermalsOn { get; private set; }
    public event Action<bool> OnThermalToggle;

    private readonly Dictionary<Material, Material> _darkMaterials = new Dictionary<Material, Material>();

    private void Awake()
    {
        Instance = this;
        // The empty handler keeps the event non-null, so ToggleThermals can raise it even with no
        // listeners.
        OnThermalToggle += (bool thermalsOn) => { };
    }

    public void ToggleThermals()
    {
        ThermalsOn = !ThermalsOn;
        OnThermalToggle(ThermalsOn);
    }

    // One dark copy per original, shared by every body that uses it.
    public Material GetDarkMaterial(Material original)
    {
        if (!_darkMaterials.TryGetValue(original, out Material dark))
        {
            // The copy starts from the original's shader and properties, so only its colour
            // differs.
            dark = new Material(original);
            Color color = original.color;
            // Only RGB is scaled, and alpha is kept: (1, 0.5, 0.25, 0.8) becomes (0.2, 0.1, 0.05,
            // 0.8).
            dark.color = new Color(color.r * DarkShade, color.g * DarkShade, color.b * DarkShade, color.a);
            _darkMaterials[original] = dark;
        }
        return dark;
    }
}
