/*
 * Detonates the Explosive on this object when any unit's rigidbody enters the trigger.
 */
using UnityEngine;

public class MineArea : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (!other.attachedRigidbody)
            return;

        if (other.attachedRigidbody.GetComponent<Unit>())
        {
            GetComponent<Explosive>().Explode();
        }
    }
}
