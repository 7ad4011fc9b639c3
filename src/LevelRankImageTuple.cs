/*
 * Pairs a level number with the rank image shown for it.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRankImageTuple
{
	public int Level;

	public Sprite Image;
}
