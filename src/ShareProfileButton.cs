/*
 * Captures a new screenshot. Once ScreenshotManager reports it done, opens the native share sheet
 * with that image and a localized message.
 */
using UnityEngine;
using System.Collections;
using Utils;


public class ShareProfileButton : ButtonComponent {
    [SerializeField]
    private MultiLanguageText _shareProfileMessage;

    protected override void OnClick() {
        ScreenshotManager.Instance.TakeScreenshot();
        StartCoroutine(ShareCoroutine());
    }

    private IEnumerator ShareCoroutine() {
        // Waiting here makes the texture shared below the new capture.
        yield return new WaitUntil(() => ScreenshotManager.Instance.isDone);

        SharePlugin.NativeShare("", LanguageManager.GetText(_shareProfileMessage), ScreenshotManager.Instance.ScreenshotTexture);
    }
}
