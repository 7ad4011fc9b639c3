/*
 * Tracks ammo with a timed reload, starting full. Consume takes one round when ammo is not zero
 * and restarts the reload timer. Update advances the timer while ammo is below max, reports it
 * through OnCooldownUpdate and adds one round when it reaches _reloadTime. Every change in ammo
 * raises ResourceChangeEvent.
 */
using System;
using UnityEngine;

public class Resource : MonoBehaviour
{
	private int _ammo;

	[SerializeField]
	protected int _maxAmmo = 2;

	[SerializeField]
	protected float _reloadTime = 1f;

	private float _reloadTimer;

	public event Action<float> OnCooldownUpdate;

	public event Action<int> ResourceChangeEvent;

	public int Ammo
	{
		get
		{
			return _ammo;
		}
		private set
		{
			_ammo = value;
		}
	}
	public int MaxAmmo
	{
		get
		{
			return _maxAmmo;
		}
		private set
		{
			_maxAmmo = value;
		}
	}

	public float ReloadTime
	{
		get
		{
			return _reloadTime;
		}
		set
		{
			_reloadTime = value;
		}
	}

	public virtual bool Consumable => !IsEmpty();

	protected virtual void Awake()
	{
		_ammo = _maxAmmo;
		// The timer starts complete, so no reload runs until a Consume resets it.
		_reloadTimer = _reloadTime;
		OnCooldownUpdate += delegate
		{
		};
		ResourceChangeEvent += delegate
		{
		};
    }

	private void Update()
	{
		Reload();
    }

	private void Reload()
	{
		// Rounds return one at a time, and a shot resets progress. Example: max 2 and reload 1
		// after two shots give 1 round at 1 s and 2 rounds at 2 s.
		if (_reloadTimer < _reloadTime && !IsFull())
		{
			_reloadTimer += Time.deltaTime;
			// Passes raw seconds, whereas CoolingResource passes a heat ratio.
			UpdateCooldown(_reloadTimer);
			if (_reloadTimer >= _reloadTime)
			{
				Add();
				return;
			}
		}
	}

	protected void UpdateCooldown(float amount)
	{
		this.OnCooldownUpdate(amount);
	}

	private bool IsEmpty()
	{
		return _ammo == 0;
	}

	private bool IsFull()
	{
		return _ammo == _maxAmmo;
	}

	private bool Add()
	{
		if (IsFull())
		{
			return false;
		}
		_ammo++;
		_reloadTimer = 0f;
		this.ResourceChangeEvent(_ammo);
		return true;
    }

	public virtual bool Consume()
	{
		if (!Consumable)
		{
			return false;
		}
		_ammo--;
		_reloadTimer = 0f;
		// Listeners get the new count, e.g. 1 after firing from 2.
		this.ResourceChangeEvent(_ammo);
		return true;
    }
}
