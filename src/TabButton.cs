/*
 * Main-tab button: a click switches TabManager to its tab. TabManager then shows it active or
 * inactive through Activate and Deactivate, which swap the sprite, the text color and an optional
 * Animator bool. Components are fetched lazily and colors are captured on first use, so these
 * calls work even when made from TabManager's Awake before this button has run anything of its
 * own.
 */
using UnityEngine;
using RTLTMPro;
using UnityEngine.UI;


public class TabButton : ButtonComponent {
    private Animator _animator;
    private Image _image;
    private RTLTextMeshPro _textPro;

    [SerializeField]
    private TabType _tabType;
    [SerializeField]
    private Sprite _inactiveSprite;
    [SerializeField]
    private Sprite _activeSprite;

    protected Color _originalColor;
    protected Color _deactivatedColor;


    protected bool _activated;
    private bool _initialized = false;

    protected Animator Animator {
        get {
            if (!_animator) {
                _animator = GetComponent<Animator>();
            }
            return _animator;
        }
    }

    protected Image Image {
        get {
            if (!_image) {
                _image = GetComponent<Image>();
            }
            return _image;
        }
    }

    protected RTLTextMeshPro TextPro {
        get {
            if (!_textPro) {
                _textPro = GetComponentInChildren<RTLTextMeshPro>();
            }
            return _textPro;
        }
    }

    /// <summary>
    /// Virtual so a subclass can override which color each state uses.
    /// </summary>
    protected virtual Color CurrentColor {
        get {
            if (_activated) {
                return _originalColor;
            } else {
                return _deactivatedColor;
            }
        }
    }

    public void Init() {
        if (_initialized) { return; }
        _initialized = true;

        _originalColor = TextPro.color;
        // Subtracts a third from every channel, alpha included: white text (1,1,1,1) becomes about
        // (0.67,0.67,0.67,0.67), dimmer and partly transparent.
        _deactivatedColor = _originalColor - Color.white / 3;
    }

    protected override void OnClick() {
        TabManager.Instance.SwitchTab(_tabType);
    }

    public void Deactivate() {
        Init();

        _activated = false;
        Image.sprite = _inactiveSprite;
        TextPro.color = CurrentColor;

        // The Animator is optional; when present, its "Active" bool mirrors the state.
        if (Animator) {
            Animator.SetBool("Active", _activated);
        }
    }

    public void Activate() {
        Init();

        _activated = true;
        Image.sprite = _activeSprite;
        TextPro.color = CurrentColor;

        if (Animator) {
            Animator.SetBool("Active", _activated);
        }
    }
}
