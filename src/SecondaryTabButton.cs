/*
 * Button that switches TabManager to the secondary tab chosen in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;


public class SecondaryTabButton : ButtonComponent {
    [SerializeField]
    private SecondaryTabType _secondaryTabType;


    protected override void OnClick() {
        TabManager.Instance.SwitchSecondaryTab(_secondaryTabType);
    }
}
