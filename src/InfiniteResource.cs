/// <summary>
/// A resource whose Consume always succeeds without touching ammo or the reload timer.
/// </summary>
public class InfiniteResource : Resource
{
	public override bool Consume()
	{
		return true;
	}
}
