/*
 * Editor-created difficulty asset carrying only a localized name.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Mission Difficulty", menuName = "Missions/MissionDifficulty", order = 1)]
public class MissionDifficulty : ScriptableObject
{
	public MultiLanguageText MultiLanguageName;
}
