/*
 * Stuns any UnitAI touched by this explosion's trigger for _stunTime seconds. A collider with no
 * rigidbody is checked for a UnitAI on its own object; otherwise the rigidbody's object is
 * checked.
 */
using UnityEngine;

public class EmpExplosion : Explosion
{
    [SerializeField]
    private float _stunTime = 10.0f;

    private void OnTriggerEnter(Collider other)
    {
        if (!other.attachedRigidbody)
        {
            UnitAI unitAI = other.gameObject.GetComponent<UnitAI>();
            if (unitAI)
            {
                unitAI.Stun(_stunTime);
            }

            return;
        }

        var unitAIcomponent = other.attachedRigidbody.GetComponent<UnitAI>();
        if (unitAIcomponent)
        {
            unitAIcomponent.Stun(_stunTime);
        }
    }
}
