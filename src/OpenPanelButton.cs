/*
 * On click, activates the linked panel and draws it above its siblings.
 */
using UnityEngine;

public class OpenPanelButton : ButtonComponent
{
    [SerializeField] private Transform _panel;

    protected override void OnClick()
    {
       _panel.gameObject.SetActive(true); 
       _panel.SetAsLastSibling();
    }
}
