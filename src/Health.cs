using System;
using UnityEngine;

namespace HealthSystem
{
    // Current health out of a serialized maximum; dies once, at zero.
    public class Health : MonoBehaviour
    {
        [SerializeField] protected float _maxHealth = 100f;

        protected float _currentHealth;

        private bool _dead;

        // Reports the damage as a share of the maximum: 25 damage of 100 gives 0.25.
        public event Action<float> OnTakeDamage;
        public event Action<float> OnPercentChange;
        public event Action OnDeath;

        protected virtual void Awake()
        {
            _currentHealth = _maxHealth;
            OnTakeDamage += share => { };
            OnPercentChange += percent => { };
            OnDeath += () => { };
        }

        public void TakeDamage(float damage)
        {
            if (_dead || damage <= 0)
                return;

            OnTakeDamage.Invoke(damage / _maxHealth);
            ChangeHealth(Mathf.Max(0, _currentHealth - damage));
        }

        public void Heal(float amount)
        {
            if (_dead || amount <= 0)
                return;

            ChangeHealth(Mathf.Min(_maxHealth, _currentHealth + amount));
        }

        // Sets the health to a share of the maximum, from 0 to 1; zero kills.
        public void SetPercentage(float percentage)
        {
            if (_dead)
                return;

            ChangeHealth(Mathf.Clamp(percentage, 0, 1) * _maxHealth);
        }

        // The percent is raised only when the health actually changes, so healing at full health
        // stays quiet.
        private void ChangeHealth(float health)
        {
            if (health == _currentHealth)
                return;

            _currentHealth = health;
            OnPercentChange.Invoke(_currentHealth / _maxHealth);

            if (_currentHealth <= 0)
            {
                _dead = true;
                OnDeath.Invoke();
            }
        }
    }
}
