/// <summary>
/// Chooses between the two analytics platforms a call can target.
/// </summary>
public enum AnalyticPlatform
{
	GameAnalytics,
	Facebook
}
