/*
 * Fires the drone's cannon. Its stats come from the tutorial cannon in a tutorial mission and from
 * the saved cannon otherwise. FireUAVWeapon is meant to be called on every frame fire is held: it
 * stores the FireState, and LateUpdate sets the state to Disabled on any frame without a call.
 * Firing therefore reports true only while fire is held and the weapon is firing or in firing
 * cooldown. Each shot box-casts along a randomly sprayed ray near the screen centre and can hit up
 * to five colliders.
 */
using UnityEngine;

public class UAVRifle : Rifle, IDroneWeapon, ILoadable
{
	public static UAVRifle Instance;
	public PoolType _bulletHitParticles = PoolType.BulletHitParticles;
	[SerializeField]
	private GameObject _particlePrefab;
	[SerializeField]
	private float _accuracyOffset = 50f;
	private Vector3 _bulletDirection;
	private Vector2 _spray;
	public FireState FireState;
	private bool _pressedFire;

	public bool PressFire => true;
	public float FieldOfView => WeaponData.FOV;
	public float AimSensivity => 0.5f;
	public override WeaponData WeaponData
	{
		get
		{
			CannonData weaponData;
			if (ObjectiveManager.Instance.MissionData.Tutorial) {
				weaponData = TutorialManager.Instance.TutorialCannon;
			} else {
				weaponData = SaveManager.Instance.SavedCannon;
			}
			return weaponData;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
		// Replaces the 1 / _fireRate that base Awake set, so the first shot is possible after 0.1
		// seconds.
		_coolDownTimer = 0.1f;
	}

	/// <summary>
	/// Runs after the frame's Update calls, so a FireUAVWeapon call made in Update has already set
	/// _pressedFire.
	/// </summary>
	private void LateUpdate()
	{
		if (!_pressedFire) {
			FireState = FireState.Disabled;
		}
		_pressedFire = false;
	}

	public bool FireUAVWeapon()
	{
		FireState = Fire();
		_pressedFire = true;
		return FireState == FireState.Fire;
	}

	protected override void CastBullet()
	{
		// Offsets are in pixels and are halved with the screen size. On a 1920×1080 screen, a
		// spray of (50, -50) gives the point (985, 515), so the default offset of 50 moves the
		// point at most 25 pixels from the centre.
		_spray.x = Random.Range(-_accuracyOffset, _accuracyOffset);
		_spray.y = Random.Range(-_accuracyOffset, _accuracyOffset);
		_bulletDirection = MainCamera.Camera.ScreenPointToRay((new Vector2(Screen.width, Screen.height) + _spray) / 2f).direction;
		RaycastHit[] hits = new RaycastHit[5];
		// The box's half-extents are SplashRadius / 2 on each axis, so each side equals
		// SplashRadius. The cast starts at the weapon, not the camera, follows the camera ray's
		// direction, and goes up to 2000 units on the mask's layers.
		if (Physics.BoxCastNonAlloc(transform.position, Vector3.one / 2 * ((CannonData)WeaponData).SplashRadius, _bulletDirection, hits, Quaternion.identity, 2000f, _mask.value) != 0)
		{
			SpawnBulletRenderer(hits[0]);
			// The array is new on each call, so slots the cast did not fill have a null transform
			// and are skipped.
			for(int i = 0; i < hits.Length; i++) {
				RaycastHit hit = hits[i];
				if (hit.transform != null) {
					Hit(hit);
				}
			}
		}
	}

	protected override void SpawnBulletRenderer(RaycastHit hit)
	{
		// The line-rendered laser type skips the base bullet renderer.
		if (_renderedBullet == PoolType.LineRenderedLaser)
		{
			return;
		}
		base.SpawnBulletRenderer(hit);
	}

	protected override void Hit(RaycastHit hit)
	{
		base.Hit(hit);

		// Terrain hits also spawn pooled hit particles, which are despawned after 3 seconds.
		if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Terrain"))
		{
			var particle = PoolManager.Spawn(_bulletHitParticles, hit.point, Quaternion.identity);
			PoolManager.Despawn(particle, 3f);
		}
	}

	#region Loadable

	/// <summary>
	/// Copies fire rate, damage, overheat level, bullet renderer and hit particles from the cannon
	/// data. The cast requires Resource to be a CoolingResource.
	/// </summary>
	public void Load()
	{
		var cannonData = WeaponData as CannonData;
		_fireRate = cannonData.FireRate.Amount;
		_damage = cannonData.Damage.Amount;
		(Resource as CoolingResource).OverheatLevel = cannonData.Cooldown.Amount;
		_renderedBullet = cannonData.LineRenderedBullet;
		_bulletHitParticles = cannonData.BulletHitParticles;
	}
	#endregion

	public bool Firing()
	{
		// Reads the static Instance rather than this object.
		return Instance.FireState == FireState.Fire || Instance.FireState == FireState.FiringCooldown;
	}
}


/// <summary>
/// Weapon.Fire returns Fire when it shoots and one of the other values as the reason when it does
/// not; UAVRifle also sets Disabled itself.
/// </summary>
public enum FireState
{
	Fire = 0,
	FiringCooldown = 1,
	NonFiringCooldown = 2,
	NotConsumable = 3,
	Disabled = 4,
	CoolingdownCompleted = 5,
}
