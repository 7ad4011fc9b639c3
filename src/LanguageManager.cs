using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager Instance;
    public event Action<Language> OnLanguageChange;

    private Language _selectedLanguage;

    // Read from the save when first needed, since SaveManager wakes after the managers.
    public Language SelectedLanguage
    {
        get
        {
            if (!_selectedLanguage)
            {
                _selectedLanguage = SaveManager.Instance.SavedLanguage;
            }
            return _selectedLanguage;
        }
    }

    private void Awake()
    {
        Instance = this;
        OnLanguageChange += (Language language) => { };
    }

    public void ToggleLanguage()
    {
        List<Language> languages = DataContainer.Instance.Languages.Values.ToList();
        // An unknown current language gives index -1, so the first language comes next.
        _selectedLanguage = languages[(languages.IndexOf(SelectedLanguage) + 1) % languages.Count];
        OnLanguageChange(_selectedLanguage);
    }

    public static string GetText(MultiLanguageText text)
    {
        return text.GetString(Instance.SelectedLanguage);
    }

    public static string GetText(MultiLanguageText text, params object[] args)
    {
        return string.Format(GetText(text), args);
    }
}
