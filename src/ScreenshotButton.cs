using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ScreenshotButton : ButtonComponent {
    protected override void OnClick() {
        ScreenshotManager.Instance.TakeScreenshot();
        // Waits for ScreenshotManager.isDone before calling PauseManager.ToggleScreenshot.
        StartCoroutine(TakeScreenshotCoroutine());
    }

    private IEnumerator TakeScreenshotCoroutine() {
        WaitUntil waitUntilScreenshot = new WaitUntil(() => {
            return ScreenshotManager.Instance.isDone;
        });
        yield return waitUntilScreenshot;

        PauseManager.Instance.ToggleScreenshot();
    }
}
