/// <summary>
/// Profile tab panel; all of its behavior comes from TabbedPanel.
/// </summary>
public class ProfilePanel : TabbedPanel {
}
