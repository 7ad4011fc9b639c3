/*
 * On click, deactivates the GameObject of the assigned panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClosePanelButton : ButtonComponent
{
	[SerializeField]
	private Transform _panel;

	protected override void OnClick()
	{
		_panel.gameObject.SetActive(false);
	}
}
