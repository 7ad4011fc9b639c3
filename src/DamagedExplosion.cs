/*
 * Explosion that damages any Actor whose collider enters its trigger, unless the explosive has
 * been defused.
 */
using UnityEngine;

public class DamagedExplosion : Explosion
{
    [SerializeField]
    private int _damage = 10;
    private WeaponData _weaponData;

    public void Init(WeaponData weaponData)
    {
        _weaponData = weaponData;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!other.attachedRigidbody || Explosive.BeenDefused)
            return;

        var actor = other.attachedRigidbody.GetComponent<Actor>();
        if (actor)
        {
            // Weapon data set by Init supplies the amount; without Init, the serialized fallback
            // (default 10) is used and null weapon data is passed on.
            int damage = _weaponData ? _weaponData.Damage.Amount : _damage;
            actor.TakeDamage(damage, _weaponData);
        }
    }
}
