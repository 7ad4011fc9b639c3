/*
 * When the UAV selects a weapon, sets the joystick strength to the weapon's aim sensitivity and
 * smoothly moves the camera's field of view to the weapon's FieldOfView. A new selection stops any
 * zoom still running.
 */
using System.Collections;
using UnityEngine;

public class WeaponZoomer : MonoBehaviour
{
	public float SmoothZoomDuration = 0.5f;
	public AnimationCurve SmoothZoomCurve = AnimationCurve.EaseInOut(0, 1, 1, 2);
	private bool _zooming = false;
	private Coroutine _smoothZoomCoroutine;

	void Awake()
	{
		UAV.Instance.OnWeaponSelect += weapon => ChangeFieldOfView(weapon);
	}

	void ChangeFieldOfView(IDroneWeapon weapon)
	{
		// The flag keeps StopCoroutine from being given a coroutine that is not running, such as
		// before the first zoom.
		if (_zooming)
		{
			StopCoroutine(_smoothZoomCoroutine);
		}
		_smoothZoomCoroutine = StartCoroutine(SmoothZoom(weapon));

		InertiaJoystick.Instance.Strength = weapon.AimSensivity;
	}

	IEnumerator SmoothZoom(IDroneWeapon weapon)
	{
		_zooming = true;

		float timer = SmoothZoomDuration;
		float startFov = MainCamera.Camera.fieldOfView;
		float targetFov = weapon.FieldOfView;

		while (timer >= 0.0f)
		{
			// The lerp factor runs linearly from 0 to 1 as the timer falls from SmoothZoomDuration
			// to 0.
			MainCamera.ChangeFieldOfView(Mathf.Lerp(startFov, targetFov, (SmoothZoomDuration - timer) * (1.0f / SmoothZoomDuration)));
			// The timer runs 1 to 2 times faster than real time as the curve eases from 1 to 2, so
			// with the default 0.5 seconds the zoom takes between 0.25 and 0.5 seconds.
			timer -= Time.deltaTime * SmoothZoomCurve.Evaluate((SmoothZoomDuration - timer) * (1.0f / SmoothZoomDuration));
			yield return null;
		}

		// Sets the exact target at the end, since the last step in the loop may stop short of it.
		MainCamera.ChangeFieldOfView(weapon.FieldOfView);

		_zooming = false;
	}
}
