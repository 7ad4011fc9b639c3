/*
 * Lets a developer show or hide a ground border object, and warns at Awake when none is assigned.
 */
using UnityEngine;


public class BorderDev : MonoBehaviour {
    public GameObject GroundBorder;


    private void Awake() {
        if (GroundBorder == null) {
            Debug.LogWarning("Ground Border not set.");
        }
    }

    /// <summary>
    /// Flips the object's own active flag; the state of its parents is not considered.
    /// </summary>
    public void ToggleGroundObject() {
        GroundBorder.SetActive(!GroundBorder.activeSelf);
    }
}
