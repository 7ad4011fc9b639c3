/// <summary>
/// Distinguishes an item that is only displayed from one that is selected.
/// </summary>
public enum DisplayType
{
	Displayed,
	Selected
}
