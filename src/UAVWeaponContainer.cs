/*
 * Chooses which drone weapons are active. Load turns off the rifle, rocket launcher and bomb
 * launcher, then turns them back on in that order up to a weapon count. The count comes from the
 * saved drone's MaxWeapons, or from the tutorial count in a tutorial mission. For example, a count
 * of 2 enables the rifle and the rockets.
 */
using UnityEngine;

public class UAVWeaponContainer : MonoBehaviour, ILoadable
{
	private UAVRifle _uavRifle;
	private UAVRocketLauncher _uavRocketLauncher;
	private BombLauncher _uavBombLauncher;

	#region Loadable
	public void Load()
	{
		// These lookups leave out inactive objects, so each weapon must be active when Load runs.
		_uavRifle = GetComponentInChildren<UAVRifle>();
		_uavRocketLauncher = GetComponentInChildren<UAVRocketLauncher>();
		_uavBombLauncher = GetComponentInChildren<BombLauncher>();

		_uavRifle.gameObject.SetActive(false);
		_uavRocketLauncher.gameObject.SetActive(false);
		_uavBombLauncher.gameObject.SetActive(false);

		int weaponCount = SaveManager.Instance.SavedDrone.MaxWeapons.Amount;
		if (ObjectiveManager.Instance.MissionData.Tutorial) {
			weaponCount = TutorialManager.Instance.TutorialWeaponCount;
		}
		
		if (weaponCount > 0) {
			_uavRifle.gameObject.SetActive(true);
		}
		if (weaponCount > 1) {
			_uavRocketLauncher.gameObject.SetActive(true);
		}
		if (weaponCount > 2) {
			_uavBombLauncher.gameObject.SetActive(true);
		}
	}
	#endregion
}
