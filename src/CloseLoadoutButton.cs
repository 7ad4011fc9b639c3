/// <summary>
/// On click, closes the LoadoutPanel found on this object's grandparent, which Awake looks up once.
/// </summary>
public class CloseLoadoutButton : ButtonComponent
{
	private LoadoutPanel _loadoutPanel;
	protected override void Awake()
	{
		base.Awake();
		_loadoutPanel = transform.parent.parent.GetComponent<LoadoutPanel>();
	}

	protected override void OnClick()
	{
		_loadoutPanel.Close();
	}
}
