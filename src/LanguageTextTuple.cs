/*
 * Pairs a language with the text shown for that language.
 */
using System;

[Serializable]
public class LanguageTextTuple
{
	public Language Language;

	public string Text;
}
