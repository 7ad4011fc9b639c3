/*
 * Slows each UnitAI inside the trigger by _slowDownFactor and records it. The slowdown ends when
 * the unit leaves the trigger or when the area is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class SmokeArea : MonoBehaviour
{
    [SerializeField] [Range(0, 1)] private float _slowDownFactor = 0.5f;

    private List<UnitAI> _slowedUnits;

    private void Awake()
    {
        _slowedUnits = new List<UnitAI>();
    }

    /// <summary>
    /// Reapplies the slowdown every frame while inside; a unit is listed once.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (!other.attachedRigidbody)
            return;

        UnitAI unit = other.attachedRigidbody.GetComponent<UnitAI>();

        if (unit)
        {
            unit.SlowDown(_slowDownFactor);
            if (!_slowedUnits.Contains(unit))
                _slowedUnits.Add(unit);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (!other.attachedRigidbody)
            return;

        UnitAI unit = other.attachedRigidbody.GetComponent<UnitAI>();

        if (unit)
        {
            unit.EndSlowDown();
            // The list check only affects bookkeeping; EndSlowDown is called for any UnitAI
            // leaving.
            if(_slowedUnits.Contains(unit))
                _slowedUnits.Remove(unit);
        }
    }

    /// <summary>
    /// Releases every unit still listed, covering units that are inside when the area is disabled.
    /// </summary>
    private void OnDisable()
    {
        foreach (UnitAI unit in _slowedUnits)
        {
            unit.EndSlowDown();
        }
        _slowedUnits.Clear();
    }
}
