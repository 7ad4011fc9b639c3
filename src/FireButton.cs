using UnityEngine;
using UnityEngine.EventSystems;

// The HUD's trigger: a weapon that fires while pressed fires every frame it is held, any other
// fires once per press.
public class FireButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool _pressed;

    public void OnPointerDown(PointerEventData eventData)
    {
        _pressed = true;
        IDroneWeapon weapon = UAV.Instance.SelectedWeapon;
        if (weapon != null && !weapon.PressFire)
            UAV.Instance.FireWeapon();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _pressed = false;
    }

    private void Update()
    {
        IDroneWeapon weapon = UAV.Instance.SelectedWeapon;
        if (_pressed && weapon != null && weapon.PressFire)
            UAV.Instance.FireWeapon();
    }

    // A button hidden while held would never hear the release.
    private void OnDisable()
    {
        _pressed = false;
    }
}
