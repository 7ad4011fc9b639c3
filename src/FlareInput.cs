/*
 * Each frame, casts one flare for every touch that began that frame, at the position InputHandler
 * reports for that finger.
 */
using UnityEngine;


public class FlareInput : MonoBehaviour {
    private FlareLauncher _flare;

    private void Awake() {
        _flare = GetComponent<FlareLauncher>();
    }

    private void Update() {
        FlareUpdate();
    }

    protected void FlareUpdate() {
        foreach (Touch touch in Input.touches) {
            if (touch.phase == TouchPhase.Began) {
                _flare.CastFlare(InputHandler.GetTouchPosition(touch.fingerId));
            }
        }
    }
}
