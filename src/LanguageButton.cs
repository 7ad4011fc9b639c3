/*
 * Button that toggles the game language and shows the current language's name and icon. It
 * subscribes once to LanguageManager's change event and refreshes on each change.
 */
using UnityEngine;
using RTLTMPro;
using Utils;
using UnityEngine.UI;


public class LanguageButton : ButtonComponent, ILoadable {
    private LocalizedText _text;
    [SerializeField]
    private MultiLanguageText _languageName;
    private Image _image;
    private bool _initialized = false;

    protected override void Awake() {
        base.Awake();
        Init();
    }

    private void Init() {
        // This guard lets Awake and Load both call Init, in either order, without subscribing
        // twice.
        if (_initialized) { return; }
        _initialized = true;

        _text = GetComponentInChildren<LocalizedText>(true);
        _image = GetComponentInChildren<Image>(true);

        LanguageManager.Instance.OnLanguageChange += (Language language) => OnLanguageChange(language);
    }

    protected override void OnClick() {
        LanguageManager.Instance.ToggleLanguage();
    }

    private void OnLanguageChange(Language language) {
        _text.SetMultiLanguageText(_languageName);
        _image.sprite = language.Icon;
    }

    public void Load() {
        Init();
        // Shows the saved language at once instead of waiting for a change event.
        OnLanguageChange(SaveManager.Instance.SavedLanguage);
    }
}
