/*
 * Picks a TextMeshPro font for a language by pairing a Latin font with the language's alphabet in
 * a grid of font columns.
 */
using TMPro;
using UnityEngine;

[CreateAssetMenu(fileName = "New AlphabetFontMatrix", menuName = "Localization/AlphabetFontMatrix", order = 2)]
public class AlphabetFontMatrix : ScriptableObject
{
	public FontColumn[] FontColumns;

	public TMP_FontAsset GetFont(TMP_FontAsset latinFont, Language language)
	{
		foreach (FontColumn fontColumn in FontColumns)
		{
			if (fontColumn.LatinFont == latinFont)
			{
				foreach (AlphabetFont alphabetFont in fontColumn.AlphabetFonts)
				{
					if (alphabetFont.Alphabet == language.Alphabet)
					{
						return alphabetFont.Font;
					}
				}
			}
		}
		// A null result means no column has this Latin font with an entry for the alphabet. A
		// matching column without that alphabet does not stop the search, so later columns with
		// the same Latin font are still checked.
		return null;
	}
}
