/// <summary>
/// The scenes a load can name; HangarMenu is the only member.
/// </summary>
public enum SceneType
{
	HangarMenu
}
