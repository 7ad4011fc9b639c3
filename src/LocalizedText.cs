/*
 * Shows a MultiLanguageText in the selected language on a right-to-left aware TextMeshPro,
 * swapping in a font for alphabets other than Latin. Init runs once, whether from Awake or from an
 * earlier SetMultiLanguageText call, and subscribes Show to language changes; OnDestroy removes
 * that same subscription.
 */
using System;
using RTLTMPro;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(RTLTextMeshPro))]
public class LocalizedText : MonoBehaviour
{
    [SerializeField] private MultiLanguageText _multiLanguageText;

    private RTLTextMeshPro _text;
    private TMP_FontAsset _latinFont;
    private AlphabetFontMatrix _fontMatrix;
    private LanguageManager _languageManager;
    /// <summary>
    /// Kept so OnDestroy removes exactly the delegate that Init added.
    /// </summary>
    private Action<Language> _onLanguageChange;
    private bool _initialized;

    private void Awake()
    {
        Init();
        Show();
    }

    // Callers may set a text before this object's Awake (inactive or just instantiated objects).
    private void Init()
    {
        if (_initialized) return;
        _initialized = true;
        _text = GetComponent<RTLTextMeshPro>();
        // The scene's font is the Latin one; other alphabets get their font from the matrix.
        _latinFont = _text.font;
        _fontMatrix = Resources.Load<AlphabetFontMatrix>("Data/Languages/AlphabetFontMatrix");
        _languageManager = LanguageManager.Instance;
        _onLanguageChange = (Language language) => Show();
        _languageManager.OnLanguageChange += _onLanguageChange;
    }

    public void SetMultiLanguageText(MultiLanguageText text)
    {
        Init();
        _multiLanguageText = text;
        Show();
    }

    private void Show()
    {
        // With no text set yet, the component keeps whatever it already shows.
        if (_multiLanguageText == null) return;
        Language language = _languageManager.SelectedLanguage;
        // A missing matrix, or no font for this language, falls back to the Latin font captured in
        // Init.
        TMP_FontAsset font = _fontMatrix ? _fontMatrix.GetFont(_latinFont, language) : null;
        _text.font = font ? font : _latinFont;
        _text.text = _multiLanguageText.GetString(language);
    }

    private void OnDestroy()
    {
        if (_languageManager)
        {
            _languageManager.OnLanguageChange -= _onLanguageChange;
        }
    }
}
