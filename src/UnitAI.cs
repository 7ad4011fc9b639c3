using System;
using UnityEngine;

// The unit's brain: follows its navigation path and, for an armed enemy, aims at the drone and
// fires. A stun stops both; a slowdown only scales the speed.
public class UnitAI : MonoBehaviour
{
    public NavigationPath NavigationPath;

    public event Action OnStun;
    public event Action OnStunEnd;

    private Unit _unit;
    private MovingUnit _movingUnit;
    private ArmedUnit _armedUnit;
    private int _pointIndex;
    private float _stunTimer;
    private float _speedFactor = 1f;

    private void Awake()
    {
        _unit = GetComponent<Unit>();
        _movingUnit = _unit as MovingUnit;
        _armedUnit = _unit as ArmedUnit;
        OnStun += () => { };
        OnStunEnd += () => { };
        // A dying unit neither moves nor fires during its death delay.
        _unit.OnDeath += (delay, weapon) => { enabled = false; };
    }

    private void Update()
    {
        if (_stunTimer > 0)
        {
            _stunTimer -= Time.deltaTime;
            if (_stunTimer <= 0)
                EndStun();
            return;
        }

        FollowPath();
        Attack();
    }

    // A new stun while stunned only lengthens it; a dead unit is not stunned.
    public void Stun(float seconds)
    {
        if (!enabled || seconds <= 0)
            return;

        bool wasStunned = _stunTimer > 0;
        _stunTimer = Mathf.Max(_stunTimer, seconds);
        if (wasStunned)
            return;

        if (_armedUnit != null)
            _armedUnit.Weapon.Disable();
        OnStun.Invoke();
    }

    private void EndStun()
    {
        _stunTimer = 0;
        if (_armedUnit != null)
            _armedUnit.Weapon.Enable();
        OnStunEnd.Invoke();
    }

    // Setting the same factor again each frame changes nothing, so smoke can reapply it freely.
    public void SlowDown(float factor)
    {
        _speedFactor = factor;
    }

    public void EndSlowDown()
    {
        _speedFactor = 1f;
    }

    // Points are taken in order; the unit stops at the last one.
    private void FollowPath()
    {
        if (_movingUnit == null || !NavigationPath || _pointIndex >= NavigationPath.Count)
            return;

        if (_movingUnit.Movement.MoveTowards(NavigationPath.GetPoint(_pointIndex), _speedFactor))
            _pointIndex++;
    }

    private void Attack()
    {
        if (_armedUnit == null || !_unit.IsEnemy || !UAV.Instance)
            return;

        _armedUnit.Aim(UAV.Instance.transform.position);
        _armedUnit.Fire();
    }
}
