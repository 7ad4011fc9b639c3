/*
 * Mission asset holding rewards, scene, objectives and localized texts, while its status is read
 * from SaveManager rather than stored here.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Mission", menuName = "Missions/MissionData", order = 1)]
public class MissionData : ScriptableObject
{
	public string Name;

	public MultiLanguageText MultiLanguageName;

	public int Pay;

	public int Experience;

	public bool PlayableByDefault;

	public bool Tutorial;

	public MissionType MissionType;

	public MissionDifficulty Difficulty;

	public MultiLanguageText MultiLanguageBriefing;

	public string SceneName;

	public ObjectiveData[] ObjectiveList;

	public GameObject VoiceDialogPrefab;

	/// <summary>
	/// Each status property reads the saved value on every access. All three compare that same
	/// value, so at most one of them is true.
	/// </summary>
	public bool Locked => SaveManager.Instance.MissionDictionary[this] == MissionStatus.Locked;

	public bool Playable => SaveManager.Instance.MissionDictionary[this] == MissionStatus.Playable;

	public bool Completed => SaveManager.Instance.MissionDictionary[this] == MissionStatus.Completed;
}
