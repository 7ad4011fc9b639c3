/*
 * Sets every thermal material copy made by the base registration to the environment shadow thermal
 * shader, leaving normal materials as they are.
 */
using UnityEngine;

public class GroundView : ThermalView
{
    protected override void RegisterMaterials()
    {
        base.RegisterMaterials();
        foreach (Material thermalMaterial in ThermalMaterials)
            thermalMaterial.shader = Shader.Find("QuavitraShader/ThermalVisionEnvironmentShadowShader");
    }
}
