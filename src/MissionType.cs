/*
 * Maps each mission difficulty to button sprites for three states. A separate locked sprite is
 * shared by every difficulty. Each serialized tuple array becomes its own dictionary the first
 * time its getter is used, and the public getters only index that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New MissionType", menuName = "Missions/MissionType", order = 1)]
public class MissionType : ScriptableObject
{
	public string Name;

	[SerializeField]
	private DifficultySpriteTuple[] _missionSprites;

	/// <summary>
	/// One sprite covers the locked state for every difficulty, unlike the three per-difficulty
	/// arrays.
	/// </summary>
	public Sprite LockedButtonSprite;

	[SerializeField]
	private DifficultySpriteTuple[] _playableSprites;

	[SerializeField]
	private DifficultySpriteTuple[] _completedSprites;

	/// <summary>
	/// These caches stay null until their first lookup and are then never rebuilt, so changes to
	/// the arrays after that point are not seen.
	/// </summary>
	private Dictionary<MissionDifficulty, Sprite> _missionSpriteDictionary;

	private Dictionary<MissionDifficulty, Sprite> _playableSpriteDictionary;

	private Dictionary<MissionDifficulty, Sprite> _completedSpriteDictionary;

	private Dictionary<MissionDifficulty, Sprite> MissionSpriteDictionary
	{
		get
		{
			// When a difficulty appears twice in the array, the later tuple wins because the
			// indexer overwrites the earlier one.
			if (_missionSpriteDictionary == null)
			{
				_missionSpriteDictionary = new Dictionary<MissionDifficulty, Sprite>();
				foreach (DifficultySpriteTuple difficultySpriteTuple in _missionSprites)
				{
					_missionSpriteDictionary[difficultySpriteTuple.Difficulty] = difficultySpriteTuple.Sprite;
				}
			}
			return _missionSpriteDictionary;
		}
	}

	private Dictionary<MissionDifficulty, Sprite> PlayableSpriteDictionary
	{
		get
		{
			// Built the same way as MissionSpriteDictionary, from _playableSprites.
			if (_playableSpriteDictionary == null)
			{
				_playableSpriteDictionary = new Dictionary<MissionDifficulty, Sprite>();
				foreach (DifficultySpriteTuple difficultySpriteTuple in _playableSprites)
				{
					_playableSpriteDictionary[difficultySpriteTuple.Difficulty] = difficultySpriteTuple.Sprite;
				}
			}
			return _playableSpriteDictionary;
		}
	}

	private Dictionary<MissionDifficulty, Sprite> CompletedSpriteDictionary
	{
		get
		{
			// Built the same way as MissionSpriteDictionary, from _completedSprites.
			if (_completedSpriteDictionary == null)
			{
				_completedSpriteDictionary = new Dictionary<MissionDifficulty, Sprite>();
				foreach (DifficultySpriteTuple difficultySpriteTuple in _completedSprites)
				{
					_completedSpriteDictionary[difficultySpriteTuple.Difficulty] = difficultySpriteTuple.Sprite;
				}
			}
			return _completedSpriteDictionary;
		}
	}

	/// <summary>
	/// A difficulty with no tuple in the array throws KeyNotFoundException, because no fallback
	/// sprite exists. The same holds for the two getters below.
	/// </summary>
	public Sprite GetMissionSprite(MissionDifficulty difficulty)
	{
		return MissionSpriteDictionary[difficulty];
	}

	public Sprite GetPlayableSprite(MissionDifficulty difficulty)
	{
		return PlayableSpriteDictionary[difficulty];
	}

	public Sprite GetCompletedSprite(MissionDifficulty difficulty)
	{
		return CompletedSpriteDictionary[difficulty];
	}
}
