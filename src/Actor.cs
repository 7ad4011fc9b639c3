using System;
using HealthSystem;
using UnityEngine;

// Base of every unit and of the drone: a body, a collider, a health and a side.
public abstract class Actor : MonoBehaviour
{
    [SerializeField] private Transform _body;
    [SerializeField] private bool _isEnemy;
    [SerializeField] private float _deathDelay = 4f;

    private WeaponData _lastWeapon;

    public Transform Body => _body;
    public Collider Collider { get; private set; }
    public Health Health { get; private set; }
    public bool IsEnemy => _isEnemy;

    public event Action<float, WeaponData> OnDeath;

    // The collider may sit on the object or on a child of a compound body; running out of health
    // is the only way to die.
    protected virtual void Awake()
    {
        Collider = GetComponentInChildren<Collider>();
        Health = GetComponent<Health>();
        OnDeath += (delay, weapon) => { };
        Health.OnDeath += () => Die(_deathDelay);
    }

    public bool SameAlignment(Actor other)
    {
        return other && other.IsEnemy == IsEnemy;
    }

    // The weapon is kept so the death reports which weapon dealt the last blow.
    public void TakeDamage(float damage, WeaponData weaponData)
    {
        _lastWeapon = weaponData;
        Health.TakeDamage(damage);
    }

    public void Heal(float amount)
    {
        Health.Heal(amount);
    }

    protected virtual void Die(float delay)
    {
        OnDeath.Invoke(delay, _lastWeapon);
    }
}
