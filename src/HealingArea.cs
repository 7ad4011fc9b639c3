/*
 * Each physics step, heals units staying in the trigger at _healSpeed per second. Only units that
 * share _unit's alignment and have the chosen Structure are healed, for instance only mechanical
 * allies.
 */
using UnityEngine;

public class HealingArea : MonoBehaviour
{
    [SerializeField] private Structure _healStructure;
    
    [SerializeField] private Unit _unit;

    [SerializeField] private float _healSpeed;

    private void OnTriggerStay(Collider other)
    {
        if (!other.attachedRigidbody)
            return;
        
        Unit unit = other.attachedRigidbody.GetComponent<Unit>();

        if (unit && unit.SameAlignment(_unit) && unit.Structure == _healStructure)
        {
            unit.Heal(_healSpeed * Time.deltaTime);
        }
    }
}
