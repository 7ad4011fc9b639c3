/*
 * Starts a screenshot, waits in a coroutine until ScreenshotManager reports it done, then toggles
 * PauseManager's screenshot state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ScreenshotButton : ButtonComponent {
    protected override void OnClick() {
        ScreenshotManager.Instance.TakeScreenshot();
        StartCoroutine(TakeScreenshotCoroutine());
    }

    private IEnumerator TakeScreenshotCoroutine() {
        // WaitUntil checks isDone once per frame.
        yield return new WaitUntil(() => ScreenshotManager.Instance.isDone);

        PauseManager.Instance.ToggleScreenshot();
    }
}
