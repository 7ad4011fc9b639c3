/*
 * Fires the drone's missiles at the targets held by AutoTargetSystem. Its stats come from the
 * tutorial missile in a tutorial mission and from the saved missile otherwise. Each successful
 * shot is moved to one of two hardpoints in turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class UAVRocketLauncher : RocketLauncher, IDroneWeapon, ILoadable
{
	public static UAVRocketLauncher Instance;
	private bool _rightMissileReady = true;
	private Transform _hardpointLeft, _hardpointRight;

	public override List<Transform> Targets => AutoTargetSystem.Instance.EnemyTargets;

	public bool PressFire => false;
	public float FieldOfView => WeaponData.FOV;
	public float AimSensivity => 1f;
	public override WeaponData WeaponData
	{
		get
		{
			MissileData weaponData;
			if (ObjectiveManager.Instance.MissionData.Tutorial) {
				weaponData = TutorialManager.Instance.TutorialMissile;
			} else {
				weaponData = SaveManager.Instance.SavedMissile;
			}
			return weaponData;
		}
	}


	protected override void Awake()
	{
		base.Awake();
		Instance = this;
		_coolDownTimer = 0.1f;

		// Needs at least two children: the first is the left hardpoint and the second is the right
		// one.
		_hardpointLeft = transform.GetChild(0).transform;
		_hardpointRight = transform.GetChild(1).transform;
	}

	public bool FireUAVWeapon()
	{
		if (Fire() != FireState.Fire)
		{
			return false;
		}

		// Runs only after Fire returned Fire, and moves the object held in _lastSpawnedObject.
		// Shots start on the right and then alternate: right, left, right.
		_lastSpawnedObject.transform.position = _rightMissileReady ? _hardpointRight.position : _hardpointLeft.position;
		_rightMissileReady = !_rightMissileReady;

		return true;
	}

	#region Loadable

	public void Load()
	{
		var missileData = WeaponData as MissileData;
		// Load copies only the pooled missile type and explosion radius; ammo and reload are set
		// in UAVRocketResource.
		_poolType = missileData.PoolType;
		_radius = missileData.ExplosionRadius;

	}
	#endregion
}
