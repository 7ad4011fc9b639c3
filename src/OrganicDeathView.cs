/*
 * Death view that, besides darkening and sinking, sets the child animator's Death flag.
 */
using UnityEngine;

public class OrganicDeathView : DeathView
{
    Animator _animator;

    protected override void Awake()
    {
        base.Awake();
        _animator = GetComponentInChildren<Animator>();
    }

    protected override void Die(float delay)
    {
        base.Die(delay);
        _animator.SetBool("Death", true);
    }

}
