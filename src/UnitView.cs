/*
 * Gives thermal copies the unit thermal shader and, on death, switches them to the environment
 * thermal shader.
 */
using UnityEngine;

public class UnitView : ThermalView
{
    protected override void RegisterMaterials()
    {
        base.RegisterMaterials();
        foreach(Material thermalMaterial in ThermalMaterials)
            thermalMaterial.shader = Shader.Find("QuavitraShader/ThermalVisionUnitShader");
    }

    protected override void OnDeath(float delay)
    {
        base.OnDeath(delay);

        // The switch happens immediately, while the base only stops following toggles after the
        // delay.
        foreach (Material thermalMaterial in ThermalMaterials)
            thermalMaterial.shader = Shader.Find("QuavitraShader/ThermalVisionEnvironmentShader");
    }
}
