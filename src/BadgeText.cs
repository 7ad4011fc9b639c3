/*
 * Shows the saved count of completed objectives as text, set once on wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeText : TextComponent
{
    protected override void Awake()
    {
        base.Awake();
        SetText(SaveManager.Instance.CompletedObjectiveCount.ToString());
    }
}
