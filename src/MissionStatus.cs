/// <summary>
/// SaveManager stores this as an int, so member order must stay.
/// </summary>
public enum MissionStatus
{
	Locked,
	Playable,
	Completed
}
