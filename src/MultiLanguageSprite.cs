/*
 * Localized sprite asset that turns per-language tuples into a cached language-to-sprite
 * dictionary the first time GetSprite is called.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New MultiLanguageSprite", menuName = "Localization/MultiLanguageSprite", order = 1)]
public class MultiLanguageSprite : ScriptableObject
{
	public LanguageSpriteTuple[] _sprites;

	private Dictionary<Language, Sprite> _dictionary;

	private Dictionary<Language, Sprite> Dictionary
	{
		get
		{
			// Tuples without a language are logged and skipped, and a repeated language keeps its
			// last sprite.
			if (_dictionary == null)
			{
				_dictionary = new Dictionary<Language, Sprite>();
				foreach (LanguageSpriteTuple languageSpriteTuple in _sprites)
				{
					if (languageSpriteTuple.Language == null)
					{
						Debug.LogError("Language empty for MultiLanguageSprite: " + this);
					}
					else
					{
						_dictionary[languageSpriteTuple.Language] = languageSpriteTuple.Sprite;
					}
				}
			}
			return _dictionary;
		}
	}

	public Sprite GetSprite(Language language)
	{
		// Throws KeyNotFoundException for a language with no tuple, because there is no fallback
		// language.
		return Dictionary[language];
	}
}
