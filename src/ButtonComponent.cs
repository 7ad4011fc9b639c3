/*
 * Base for a Button's behaviour: Awake sends each click to the subclass's OnClick, so overrides
 * must call base.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public abstract class ButtonComponent : MonoBehaviour
{
    private Button _button;

    /// <summary>
    /// Cached on first use, so Enable works even before Awake runs.
    /// </summary>
    private Button UIButton => _button ? _button : _button = GetComponent<Button>();

    protected virtual void Awake()
    {
        UIButton.onClick.AddListener(OnClick);
    }

    protected abstract void OnClick();

    protected virtual void Enable(bool enable)
    {
        UIButton.interactable = enable;
    }
}
