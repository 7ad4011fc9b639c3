/*
 * Models heat instead of ammo. Each Consume adds the frame time to the heat, and Update runs a
 * state machine over it. The states go Firing, then Cooldown after _preCoolDownTime. Consuming
 * when not Consumable raises OnOverheat(true) and locks for _maxheatTime (MaxHeat). It then cools
 * in HeatedCooldown until the heat reaches zero and raises OnOverheat(false). Progress is reported
 * as heat divided by OverheatLevel.
 */
using System;
using UnityEngine;

public class CoolingResource : Resource
{
	private HeatState _heatState;

	[SerializeField]
	private float _maxheatTime;

	private float _maxheatTimer;

	[SerializeField]
	private float _preCoolDownTime;

	private float _preCoolDownTimer;

	public float OverheatLevel;

	private float _heatLevel;

	public event Action<bool> OnOverheat;

	public bool Overheated => _heatState == HeatState.MaxHeat || _heatState == HeatState.HeatedCooldown;

	protected override void Awake()
	{
		base.Awake();
		// An empty handler lets the event be invoked without a null check.
		OnOverheat += delegate
		{
		};
    }

	private void Update()
	{
		if (_heatState == HeatState.MaxHeat)
		{
			_maxheatTimer -= Time.deltaTime;
			if (_maxheatTimer < 0f)
			{
				_heatState = HeatState.HeatedCooldown;
			}
		}
		else if (_heatState == HeatState.HeatedCooldown)
		{
			Cooldown();
			if (_heatLevel <= 0f)
			{
				_heatState = HeatState.Cooldown;
				this.OnOverheat(false);
			}
		}
		else if (_heatState == HeatState.Firing)
		{
			_preCoolDownTimer -= Time.deltaTime;
			if (_preCoolDownTimer < 0f)
			{
				_heatState = HeatState.Cooldown;
			}
		}
		else if (_heatState == HeatState.Cooldown)
		{
			Cooldown();
		}
    }

	private void Cooldown()
	{
		if (_heatLevel > 0f)
		{
			// The heat falls one unit per three seconds. Example: heat 1.5 takes 4.5 s to clear. A
			// step may undershoot zero, and the next call clamps it.
			_heatLevel -= Time.deltaTime / 3f;
		}
		else
		{
			_heatLevel = 0f;
		}
		UpdateCooldown(_heatLevel / OverheatLevel);
    }

	public override bool Consume()
	{
		if (!Consumable)
		{
			Overheat();
			return false;
		}
		// Called once per frame, the heat equals the seconds of continuous fire. Example: with
		// OverheatLevel 2, firing passes about 2 s, then the next call fails and overheats.
		_heatLevel += Time.deltaTime;
		UpdateCooldown(_heatLevel / OverheatLevel);
		// Every successful shot restarts the pre-cooldown delay, so cooling only starts once
		// firing pauses for _preCoolDownTime.
		_preCoolDownTimer = _preCoolDownTime;
		_heatState = HeatState.Firing;
		return true;
    }

	private void Overheat()
	{
		// The guard stops Consume calls during lockout from restarting the timer or raising the
		// event again.
		if (Overheated)
		{
			return;
		}
		this.OnOverheat(true);
		_heatState = HeatState.MaxHeat;
		_maxheatTimer = _maxheatTime;
    }

	public override bool Consumable
	{
		get
        {
            // Allows a shot at exactly OverheatLevel, so the heat can pass the level by one
            // frame's worth before a Consume fails.
            return _heatLevel <= OverheatLevel && !Overheated;
		}
	}
}
