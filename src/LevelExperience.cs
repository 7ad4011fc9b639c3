using System;

/// <summary>
/// One row of the level table (row i is level i + 1): the experience needed to finish that level.
/// </summary>
[Serializable]
public class LevelExperience
{
	public int Experience;
}
