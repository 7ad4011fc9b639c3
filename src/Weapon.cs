using UnityEngine;
/// <summary>
/// Base class for all Weapons.
/// </summary>
[RequireComponent(typeof(Resource))]
public abstract class Weapon : MonoBehaviour
{
	[SerializeField]
	protected float _fireRate = 5f;
	public Actor Owner;
	[SerializeField]
	private WeaponData _weaponData;
	public virtual WeaponData WeaponData => _weaponData;
	public Resource Resource { get; private set; }
	protected float _coolDownTimer = 5f;
	private bool _disabled;

	protected virtual void Awake()
	{
		Resource = GetComponent<Resource>();
		// The first shot is held back by one fire interval. A rate of 5 gives 0.2 s.
		_coolDownTimer = 1 / _fireRate;
	}

	protected virtual void Update()
	{
		if (_coolDownTimer > 0)
			_coolDownTimer -= Time.deltaTime;
	}

	/// <summary>
	/// Fires the weapon. Includes any checks for resource etc.
	/// </summary>
	/// <returns> Returns FireState.Fire if firing, otherwise the reason the weapon did not fire.</returns>
	public virtual FireState Fire()
	{
		if (_disabled)
		{
			return FireState.Disabled;
		}

		// During cooldown the result depends on whether the resource is consumable, and no ammo is
		// used.
		if (_coolDownTimer > 0)
		{
			if (Resource.Consumable)
			{
				return FireState.FiringCooldown;
			}
			else
			{

				return FireState.NonFiringCooldown;
			}
		}

		// Ammo is only used once the cooldown has passed. A failed consume leaves the cooldown at
		// zero.
		if (!Resource.Consume())
		{
			return FireState.NotConsumable;
		}

		_coolDownTimer = 1 / _fireRate;
		return FireState.Fire;
	}

	public virtual void AttachToOwner(Actor owner)
	{
		Owner = owner;
	}

	public void Aim(Vector3 target)
	{
		transform.LookAt(target);
	}

	public void Disable()
	{
		_disabled = true;
	}

	public void Enable()
	{
		_disabled = false;
	}
}
