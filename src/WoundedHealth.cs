/*
 * Sets the sibling Health's percentage to _percentage at Start, 0.5 by default.
 */
using HealthSystem;
using UnityEngine;

public class WoundedHealth : MonoBehaviour
{
    [SerializeField] [Range(0,1)] private float _percentage = 0.5f;

    private Health _health;

    private void Start()
    {
        _health = GetComponent<Health>();
        
        _health.SetPercentage(_percentage);
    }
}
