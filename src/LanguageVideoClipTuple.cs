/*
 * Pairs a language with the video clip played for that language.
 */
using System;
using UnityEngine.Video;

[Serializable]
public class LanguageVideoClipTuple
{
	public Language Language;

	public VideoClip VideoClip;
}
