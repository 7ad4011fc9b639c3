/// <summary>
/// Names the two kinds of structure: Organic and Mechanical.
/// </summary>
public enum Structure
{
	Organic,
	Mechanical
}
