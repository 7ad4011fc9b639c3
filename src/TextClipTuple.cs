/*
 * Pairs a subtitle text with its voice clip; VoiceDialogueList plays each pair in turn.
 */
using System;
using UnityEngine;

[Serializable]
public class TextClipTuple
{
    public MultiLanguageText Text;
    public AudioClip Clip;
}
