/*
 * Localized text asset that turns per-language tuples into a cached language-to-string dictionary
 * the first time GetString is called.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New MultiLanguageText", menuName = "Localization/MultiLanguageText", order = 1)]
public class MultiLanguageText : ScriptableObject
{
	public LanguageTextTuple[] texts;

	private Dictionary<Language, string> _dictionary;

	private Dictionary<Language, string> Dictionary
	{
		get
		{
			if (_dictionary == null)
			{
				_dictionary = new Dictionary<Language, string>();
				foreach (LanguageTextTuple languageTextTuple in texts)
				{
					// Tuples without a language are logged and skipped, and a repeated language
					// keeps its last text.
					if (languageTextTuple.Language == null)
					{
						Debug.LogError("Language empty for MultiLanguageText: " + this);
					}
					else
					{
						// A null text is stored as an empty string, so a listed language never
						// yields null.
						_dictionary[languageTextTuple.Language] = languageTextTuple.Text ?? "";
					}
				}
			}
			return _dictionary;
		}
	}

	public string GetString(Language language)
	{
		// Throws KeyNotFoundException for a language with no tuple.
		return Dictionary[language];
	}
}
