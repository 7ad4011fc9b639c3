/*
 * Editor-created asset holding one array of LevelExperience entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LevelMatrix", menuName = "Player/LevelMatrix", order = 1)]
public class LevelMatrix : ScriptableObject
{
	public LevelExperience[] List;
}
