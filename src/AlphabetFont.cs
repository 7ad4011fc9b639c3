/*
 * Pairs an Alphabet with the TextMeshPro font asset used to render it.
 */
using System;
using TMPro;

[Serializable]
public class AlphabetFont
{
	public Alphabet Alphabet;

	public TMP_FontAsset Font;
}
