/*
 * Turns on the noise image effect for half a second whenever the watched Health takes damage, and
 * leaves it on for good after death.
 */
using System.Collections;
using HealthSystem;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class CameraJitterer : MonoBehaviour
{
    [SerializeField] private Health _health;
    private NoiseAndScratches _noise;

    private bool _dead;

    void Awake()
    {
        _dead = false;
        _noise = GetComponent<NoiseAndScratches>();
        
        _health.OnTakeDamage += x => {StartJitter();};
        _health.OnDeath += () => {StartInfiniteJitter();};
    }

    private void StartJitter()
    {
        StartCoroutine(JitterCoroutine());
    }

    private void StartInfiniteJitter()
    {
        _dead = true;
        _noise.enabled = true;
    }

    private IEnumerator JitterCoroutine()
    {
        _noise.enabled = true;
        yield return new WaitForSeconds(0.5f);
        // The _dead check stops a jitter started before death from switching the permanent noise
        // off.
        if(!_dead)
            _noise.enabled = false;
    }
}
