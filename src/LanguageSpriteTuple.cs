/*
 * Pairs a language with the sprite shown for that language.
 */
using System;
using UnityEngine;

[Serializable]
public class LanguageSpriteTuple
{
	public Language Language;

	public Sprite Sprite;
}
