/*
 * Asset for one language: its alphabet, name, icon and SystemLanguage value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Language", menuName = "Localization/Language", order = 2)]
public class Language : ScriptableObject
{
	public Alphabet Alphabet;

	public string Name;

	public Sprite Icon;

	public SystemLanguage systemLanguageType;
}
