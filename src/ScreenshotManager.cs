using System.Collections;
using UnityEngine;

public class ScreenshotManager : MonoBehaviour
{
    public static ScreenshotManager Instance;
    // False from TakeScreenshot until ScreenshotTexture holds the new capture.
    public bool isDone { get; private set; } = true;
    public Texture2D ScreenshotTexture { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    public void TakeScreenshot()
    {
        isDone = false;
        StartCoroutine(CaptureCoroutine());
    }

    // The frame has to be fully rendered before it is captured.
    private IEnumerator CaptureCoroutine()
    {
        yield return new WaitForEndOfFrame();
        ScreenshotTexture = ScreenCapture.CaptureScreenshotAsTexture();
        isDone = true;
    }
}
