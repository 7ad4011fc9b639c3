/// <summary>
/// Settings tab panel; all of its behavior comes from TabbedPanel.
/// </summary>
public class SettingsPanel : TabbedPanel {
}
