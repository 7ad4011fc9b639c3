/*
 * Ordered mission sequence in which GetNextMission finds a mission's index through a cached map
 * and returns the mission after it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New MissionList", menuName = "Missions/MissionList", order = 1)]
public class MissionList : ScriptableObject
{
	public MissionData[] Missions;

	private Dictionary<MissionData, int> _dictionary;

	private Dictionary<MissionData, int> Dictionary
	{
		get
		{
			// Built once on first access and never rebuilt afterwards. Null slots are logged and
			// skipped but keep their index positions, and a mission listed twice maps to its last
			// index.
			if (_dictionary == null)
			{
				_dictionary = new Dictionary<MissionData, int>();
				for (int i = 0; i < Missions.Length; i++)
				{
					if (Missions[i] == null)
					{
						Debug.LogError("Mission empty for MissionList: " + this);
					}
					else
					{
						_dictionary[Missions[i]] = i;
					}
				}
			}
			return _dictionary;
		}
	}

	public MissionData GetNextMission(MissionData data)
	{
		// Returns null for a mission that is not in the list and for the last entry. For example,
		// with three missions, index 2 fails the check 2 >= 2.
		if (!Dictionary.ContainsKey(data) || Dictionary[data] >= Missions.Length - 1)
		{
			return null;
		}
		return Missions[Dictionary[data] + 1];
	}
}
