using UnityEngine;

/// <summary>
/// The kind of round a weapon fires, with a localized name and icon.
/// </summary>
[CreateAssetMenu(fileName = "New RoundType", menuName = "Hangar/RoundType", order = 2)]
public class RoundType : ScriptableObject
{
	public Sprite Sprite;
	public MultiLanguageText MultiLanguageText;
}
