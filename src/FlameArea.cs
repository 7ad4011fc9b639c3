/*
 * Burns any unit whose rigidbody stays inside the trigger, dealing _damageSpeed per second
 * credited to WeaponData.
 */
using UnityEngine;

public class FlameArea : MonoBehaviour
{
    [SerializeField] private float _damageSpeed = 10f;
    public WeaponData WeaponData;
    
    private void OnTriggerStay(Collider other)
    {
        if (!other.attachedRigidbody)
            return;
        
        Unit unit = other.attachedRigidbody.GetComponent<Unit>();

        if (unit)
        {
            // Example: 10 per second at 60 fps is about 0.17 damage per frame.
            unit.TakeDamage(_damageSpeed * Time.deltaTime, WeaponData);
        }
    }
}
