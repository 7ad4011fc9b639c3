/*
 * Lets the player rename: Activate shows the panel and fills its input field, accept passes the
 * text to Player.Instance.Name.Change, and both buttons hide the panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EditNamePanel : MonoBehaviour
{
    private TMP_InputField _inputField;
    private Button _acceptButton;
    private Button _cancelButton;

    private bool _initialized;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Runs once, whichever of Awake or Activate comes first.
    /// </summary>
    private bool Init()
    {
        if (_initialized)
            return false;

        _initialized = true;

        _inputField = GetComponentInChildren<TMP_InputField>(true);

        // Relies on child order: the first Button found is cancel, the second accept.
        _cancelButton = GetComponentsInChildren<Button>(true)[0];
        _acceptButton = GetComponentsInChildren<Button>(true)[1];

        _cancelButton.onClick.AddListener(() => ClosePanel());
        _acceptButton.onClick.AddListener(() => Accept());

        return true;
    }

    private void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    private void Accept()
    {
        Player.Instance.Name.Change(_inputField.text);
        ClosePanel();
    }

    public void Activate(bool firstTime = false)
    {
        Init();
        gameObject.SetActive(true);

        // On first time, the field keeps its displayed text and cancel is hidden, so only
        // accepting closes the panel.
        _inputField.text = firstTime ? _inputField.textComponent.text : Player.Instance.Name.ToString();
        _cancelButton.gameObject.SetActive(!firstTime);
    }
}
