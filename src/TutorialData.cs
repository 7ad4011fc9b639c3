/*
 * Tutorial asset naming one cannon, one missile and one bomb, plus a weapon count that defaults to
 * 2.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TutorialData", menuName = "Missions/TutorialData", order = 1)]
public class TutorialData : ScriptableObject
{
	public CannonData CannonData;

	public MissileData MissileData;

	public BombData BombData;

	public int WeaponCount = 2;
}
