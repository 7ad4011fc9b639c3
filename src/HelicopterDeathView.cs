/*
 * Helicopter death: Die sets the animator's Death flag and waits for the length of the clip named
 * Helicopter Fall Animation. It then raises OnHelicopterFall, moves the explosion, disables every
 * Rotator, and runs the explosive darken, sink and detonate sequence.
 */
using System.Collections;
using UnityEngine;

public class HelicopterDeathView : ExplosiveDeathView
{
    public event System.Action OnHelicopterFall;

    Animator _animator;
    Rotator[] _rotators;
    AnimationClip _clip;

    protected override void Awake()
    {
        base.Awake();
        _animator = GetComponentInChildren<Animator>();
        foreach(var clip in _animator.runtimeAnimatorController.animationClips)
        {
            if (clip.name == "Helicopter Fall Animation")
                _clip = clip;
        }

        _rotators = GetComponentsInChildren<Rotator>();
        // An empty handler keeps the event non-null, so it can be raised without a null check.
        OnHelicopterFall += () => { };
    }

    protected override void Die(float delay)
    {
        _animator.SetBool("Death", true);

        StartCoroutine(FallCoroutine(delay));
    }

    IEnumerator FallCoroutine(float delay)
    {
        yield return new WaitForSeconds(_clip.length);
        OnHelicopterFall();
        // Re-aligns the explosion with the body's current local position, which the fall animation
        // may have changed.
        ResetExplosionPosition();
        StopRotators();
        base.Die(delay);
    }

    void StopRotators()
    {
        foreach(Rotator rotator in _rotators)
        {
            rotator.enabled = false;
        }
    }
}
