using System;
using TMPro;

/// <summary>
/// One Latin font and the fonts that stand in for it in the other alphabets.
/// </summary>
[Serializable]
public class FontColumn
{
	public TMP_FontAsset LatinFont;

	public AlphabetFont[] AlphabetFonts;
}
