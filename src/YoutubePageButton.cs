/*
 * Button that asks SocialManager to open the YouTube page.
 */
using UnityEngine;
using TMPro;


public class YoutubePageButton : ButtonComponent {
    protected override void OnClick() {
        SocialManager.Instance.OpenYoutubePage();
    }
}
