/*
 * Editor-created asset holding one array of LevelRankImageTuple entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New RankImageMatrix", menuName = "Player/RankImageMatrix", order = 2)]
public class RankImageMatrix : ScriptableObject
{
	public LevelRankImageTuple[] List;
}
