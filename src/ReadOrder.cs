/// <summary>
/// Text direction: left to right, or right to left.
/// </summary>
public enum ReadOrder
{
	LeftToRight,
	RightToLeft
}
