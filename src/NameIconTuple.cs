/*
 * Pairs an upgradable type with its localized name and icon.
 */
using System;
using UnityEngine;

[Serializable]
public class NameIconTuple
{
	public UpgradableType Type;

	public MultiLanguageText MultiLanguageName;

	public Sprite Icon;
}
