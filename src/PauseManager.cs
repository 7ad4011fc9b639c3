/*
 * A scene singleton set in Awake; toggling flips the screenshot panel's own active flag.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    public static PauseManager Instance;

    [SerializeField] private GameObject _screenshotPanel;

    private void Awake()
    {
        Instance = this;
    }

    public void ToggleScreenshot()
    {
        _screenshotPanel.SetActive(!_screenshotPanel.activeSelf);
    }
}
