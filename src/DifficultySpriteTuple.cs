/*
 * Pairs a mission difficulty with a sprite, serialized by Unity as one record.
 */
using System;
using UnityEngine;

[Serializable]
public class DifficultySpriteTuple
{
	public MissionDifficulty Difficulty;

	public Sprite Sprite;
}
