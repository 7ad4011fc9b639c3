/*
 * Objective asset with a localized description and rewards, whose completion is read from
 * SaveManager on each access.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Objective", menuName = "Missions/ObjectiveData", order = 1)]
public class ObjectiveData : ScriptableObject
{
	public MultiLanguageText Description;

	public int Pay;

	public int Experience;

	public bool Completed => SaveManager.Instance.CompletedObjectiveDictionary[this];
}
