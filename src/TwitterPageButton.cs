/*
 * Button that asks SocialManager to open the Twitter page.
 */
using UnityEngine;
using TMPro;


public class TwitterPageButton : ButtonComponent {
    protected override void OnClick() {
        SocialManager.Instance.OpenTwitterPage();
    }
}
