/*
 * Localized video asset that turns per-language tuples into a cached language-to-clip dictionary
 * the first time GetVideoClip is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

[CreateAssetMenu(fileName = "New MultiLanguageVideoClip", menuName = "Localization/MultiLanguageVideoClip", order = 1)]
public class MultiLanguageVideoClip : ScriptableObject
{
	public LanguageVideoClipTuple[] videoClips;

	private Dictionary<Language, VideoClip> _dictionary;

	private Dictionary<Language, VideoClip> Dictionary
	{
		get
		{
			if (_dictionary == null)
			{
				_dictionary = new Dictionary<Language, VideoClip>();
				foreach (LanguageVideoClipTuple languageVideoClipTuple in videoClips)
				{
					// Tuples without a language are logged and skipped, and a repeated language
					// keeps its last clip.
					if (languageVideoClipTuple.Language == null)
					{
						Debug.LogError("Language empty for MultiLanguageVideoClip: " + this);
					}
					else
					{
						// Unlike the text version, a null clip is stored as it is, so a listed
						// language can still yield null.
						_dictionary[languageVideoClipTuple.Language] = languageVideoClipTuple.VideoClip;
					}
				}
			}
			return _dictionary;
		}
	}

	public VideoClip GetVideoClip(Language language)
	{
		// Throws KeyNotFoundException for a language with no tuple.
		return Dictionary[language];
	}
}
