/*
 * Switches an object's renderers between their normal materials and per-renderer copies used for
 * thermal vision. Awake collects renderers under the actor body or this transform, builds normal
 * and thermal lists indexed in step with _renderers, subscribes to VisionManager's thermal toggle
 * and applies the current state. Subclasses override RegisterMaterials to put their shader on the
 * copies. Actors stop following toggles a delay after death, and the copies are destroyed together
 * with the component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThermalView : MonoBehaviour
{
    protected List<Renderer> _renderers;
    protected List<Material> ThermalMaterials { get; set; }
    protected List<Material> NormalMaterials { get; set; }
    /// <summary>
    /// Reads the first renderer's material at the time of the call, so it reflects whichever set is
    /// applied; it needs at least one renderer.
    /// </summary>
    public Material OriginalMaterial { get { return _renderers[0].sharedMaterial; } }
    /// <summary>
    /// Shader of the first thermal copy, which subclasses set in RegisterMaterials.
    /// </summary>
    public Shader ThermalShader { get { return ThermalMaterials[0].shader; } }
    /// <summary>
    /// Stored so that exactly this delegate can be removed from the event later.
    /// </summary>
    private System.Action<bool> _toggleDelegate;

    private Transform _body;

    protected virtual void Awake()
    {
        RegisterRenderers();
        AssignToggleEvents();
        ToggleThermalSight(VisionManager.Instance.ThermalsOn);
    }

    protected virtual void OnEnable() { }

    public void RegisterRenderers()
    {
        // Uses the Actor's body when there is one, otherwise this transform, and includes inactive
        // children.
        _body = (GetComponent<Actor>()) ? GetComponent<Actor>().Body : transform;
        _renderers = new List<Renderer>(_body.GetComponentsInChildren<Renderer>(true));
        RegisterMaterials();
    }

    /// <summary>
    /// Fills the normal list with one entry per renderer, all the same material; renderers only
    /// pick it up at the next toggle to normal.
    /// </summary>
    public void ChangeNormalMaterials(Material material)
    {
        NormalMaterials.Clear();
        foreach(Renderer renderer in _renderers)
        {
            NormalMaterials.Add(material);
        }
    }

    protected virtual void RegisterMaterials()
    {
        NormalMaterials = new List<Material>();
        ThermalMaterials = new List<Material>();

        // Renderers without a material are dropped so all three lists keep matching indices, and
        // i-- revisits the slot that shifted down.
        for (int i = 0; i < _renderers.Count; i++)
        {
            if (_renderers[i].sharedMaterial == null)
            {
                _renderers.Remove(_renderers[i]);
                i--;
                continue;
            }
            NormalMaterials.Add(_renderers[i].sharedMaterial);
            // Each copy is a new Material that this component owns and destroys in OnDestroy.
            ThermalMaterials.Add(new Material(_renderers[i].sharedMaterial));
        }
    }

    void AssignToggleEvents()
    {
        _toggleDelegate = (thermalsOn) => { ToggleThermalSight(thermalsOn); };
        VisionManager.Instance.OnThermalToggle += _toggleDelegate;

        Actor actor = GetComponent<Actor>();
        if (actor)
        {
            actor.OnDeath += (delay, weapon) => { OnDeath(delay); };
        }
    }

    public void ToggleThermalSight(bool thermalsOn)
    {
        var mats = thermalsOn ? ThermalMaterials : NormalMaterials;
        for (int i = 0; i < _renderers.Count; i++)
        {
            // The lightmap index is read before the material swap and written back after it, so it
            // carries across the swap.
            int lightmapIndex = _renderers[i].lightmapIndex;
            _renderers[i].sharedMaterial = mats[i];
            _renderers[i].lightmapIndex = lightmapIndex;
        }
    }

    /// <summary>
    /// Stops following thermal toggles after the given delay; the renderers keep whatever materials
    /// they had at that point.
    /// </summary>
    protected virtual void OnDeath(float delay)
    {
        StartCoroutine(DelayedRemovalCoroutine(delay));
    }

    /// <summary>
    /// Unsubscribes and destroys only the thermal copies; the normal materials are not destroyed.
    /// </summary>
    void OnDestroy()
    {
        RemoveDelegate();
        foreach (Material thermalMaterial in ThermalMaterials)
            Destroy(thermalMaterial);
    }

    void RemoveDelegate()
    {
        if (_toggleDelegate != null)
        {
            VisionManager.Instance.OnThermalToggle -= _toggleDelegate;
        }
    }

    IEnumerator DelayedRemovalCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        RemoveDelegate();
        yield return null;
    }
}
