/*
 * Raises WaypointReachedEvent when a unit's rigidbody enters the trigger. The handler added in
 * Awake then fires TriggerAction, letting objects such as TriggerEnabler react.
 */
using System;
using UnityEngine;

public class Waypoint : MonoBehaviour, ITrigger
{
    public Action TriggerAction { get; set; }
    public event Action<Unit> WaypointReachedEvent;
    
    void Awake()
    {
        // The empty handler lets TriggerAction be called without a null check.
        TriggerAction += () => { };
        
        WaypointReachedEvent += (unit) =>
        {
            TriggerAction();
        };
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!other.attachedRigidbody)
            return;

        Unit unit = other.attachedRigidbody.GetComponent<Unit>();
        if (unit)
        {
            WaypointReachedEvent(unit);
        }
    }
}
