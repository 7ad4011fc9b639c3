/*
 * Base death presentation for an actor: when the actor's death event fires, it darkens the body
 * renderers and sinks the object into the ground. Awake caches the body renderers, the sibling
 * ThermalView, a dark version of that view's current material and the collider's height, so Actor
 * and ThermalView must sit on this same object. Subclasses extend Awake and Die.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class DeathView : MonoBehaviour
{

    Material _deadMat;
    protected Actor _actor;
    protected List<Renderer> _bodyRenderers;
    ThermalView _thermalView;
    protected float _size;

    protected virtual void Awake()
    {
        _actor = GetComponent<Actor>();
        _actor.OnDeath += (delay, weapon) => { Die(delay); };
        _bodyRenderers = new List<Renderer>(_actor.Body.GetComponentsInChildren<Renderer>(true));
        _thermalView = GetComponent<ThermalView>();
        _deadMat = VisionManager.Instance.GetDarkMaterial(_thermalView.OriginalMaterial);
        _size = _actor.Collider.bounds.size.y;
    }

    protected virtual void Die(float delay)
    {
        TurnBlack();
        StartCoroutine(MoveDownCoroutine(delay));
    }

    void TurnBlack()
    {
        // Also overwrites the thermal view's normal list, so switching thermals off later shows
        // the dark material rather than the living one.
        _thermalView.ChangeNormalMaterials(_deadMat);

        foreach(Renderer renderer in _bodyRenderers)
        {
            renderer.material = _deadMat;
            if(VisionManager.Instance.ThermalsOn)
            {
                // While thermals are on, the dark material gets the thermal shader so the body
                // still renders in thermal vision.
                renderer.material.shader = _thermalView.ThermalShader;
            }
        }
    }

    IEnumerator MoveDownCoroutine(float delay)
    {
        // The first half of the delay waits; the second half sinks by _size. With delay 4 and size
        // 2: wait 2 s, then move 1 unit per second for 2 s, 2 units in all.
        yield return new WaitForSeconds(delay / 2);
        float timer = delay / 2;
        while(timer > 0)
        {
            timer -= Time.deltaTime;
            transform.Translate(Vector3.down * Time.deltaTime *  (_size / (delay / 2)));
            yield return null;
        }

        yield return null;
    }
}
