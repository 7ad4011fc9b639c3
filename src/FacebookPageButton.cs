/*
 * On click, asks the social manager to open the Facebook page.
 */
using UnityEngine;

public class FacebookPageButton : ButtonComponent
{
    protected override void OnClick()
    {
        SocialManager.Instance.OpenFacebookPage();
    }
}
