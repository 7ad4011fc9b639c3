/*
 * On click, activates the linked name-editing panel, passing false to its Activate call.
 */
using UnityEngine;

public class EditNameButton : ButtonComponent
{
    [SerializeField] private EditNamePanel _editNamePanel;
    protected override void OnClick()
    {
        _editNamePanel.Activate(false);
    }
}
