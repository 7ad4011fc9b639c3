/*
 * Shares the screenshot texture ScreenshotManager already holds, with a localized message, without
 * taking a new one.
 */
using UnityEngine;
using RTLTMPro;
using TMPro;
using Utils;


public class ShareScreenshotButton : ButtonComponent {
    [SerializeField]
    private MultiLanguageText _shareScreenshotMessage;


    protected override void OnClick() {
        SharePlugin.NativeShare("", LanguageManager.GetText(_shareScreenshotMessage), ScreenshotManager.Instance.ScreenshotTexture);
    }
}
