/*
 * Sets every thermal material copy made by the base registration to the cutout environment thermal
 * shader, leaving normal materials as they are.
 */
using UnityEngine;

public class CutoutEnvironmentView : ThermalView
{
    protected override void RegisterMaterials()
    {
        base.RegisterMaterials();
        foreach (Material thermalMaterial in ThermalMaterials)
            thermalMaterial.shader = Shader.Find("QuavitraShader/ThermalCutoutEnvironmentShader");
    }
}
