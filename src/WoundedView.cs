/*
 * Sets the child animator's Wounded flag on Awake and clears it once Health reports a percent that
 * Float.Approximately matches to 1; other values leave the flag set.
 */
using HealthSystem;
using UnityEngine;

public class WoundedView : MonoBehaviour
{
    Health _health;
    Animator _animator;
    void Awake()
    {
        _health = GetComponent<Health>();
        _animator = GetComponentInChildren<Animator>();
        _animator.SetBool("Wounded", true);
        _health.OnPercentChange += (percent) => CheckHealth(percent);
    }

    void CheckHealth(float percent)
    {
        if(Float.Approximately(percent, 1))
        {
            _animator.SetBool("Wounded", false);
        }
    }

}
