/*
 * Launches bombs for the drone at whatever lies under the screen centre. Fire marks that point by
 * raycast before the base Launcher.Fire spawns a pooled bomb. SetMunition then passes the point to
 * the bomb and spawns it. Load copies the radius and pool type from the current bomb data, which
 * comes from the tutorial in tutorial missions and from the save otherwise.
 */
using UnityEngine;

public class BombLauncher : Launcher, IDroneWeapon, ILoadable
{
	public static BombLauncher Instance;

	[SerializeField]
	private LayerMask _mask;

    protected Vector3 _markedDestination;

	public bool PressFire => false;

	public float FieldOfView => WeaponData.FOV;

	public float AimSensivity => 1.5f;

	public override WeaponData WeaponData
	{
		get
		{
			BombData bombData;
			if (ObjectiveManager.Instance.MissionData.Tutorial)
			{
				bombData = TutorialManager.Instance.TutorialBomb;
			}
			else
			{
				bombData = SaveManager.Instance.SavedBomb;
			}
			return bombData;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
		// Sets a 0.1 cooldown right after base.Awake.
		_coolDownTimer = 0.1f;
	}

	public bool FireUAVWeapon()
	{
		return Fire() == FireState.Fire;
	}

	public override FireState Fire()
	{
		// The destination must be fixed before base.Fire, because the SetMunition override reads
		// _markedDestination.
		DesignateImpactZone();
		return base.Fire();
	}

	protected override void SetMunition(GameObject bomb)
	{
		base.SetMunition(bomb);
		// The bomb comes from a pool, so its destination is set anew on every launch.
		bomb.GetComponent<Bomb>().SetDestination(_markedDestination);
		bomb.GetComponent<Bomb>().Spawn();
    }

    public void DesignateImpactZone()
	{
		// The ray goes through the middle pixel and is limited to 2000 units and _mask. If nothing
		// is hit, hitInfo stays default and the destination becomes Vector3.zero.
		Physics.Raycast(MainCamera.Camera.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2)), out var hitInfo, 2000f, _mask.value);
		_markedDestination = hitInfo.point;
	}

	public void Load()
	{
		BombData data = WeaponData as BombData;
		_radius = data.Radius.Amount;
		_poolType = data.PoolType;
	}
}
