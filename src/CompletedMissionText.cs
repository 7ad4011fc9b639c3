/*
 * Shows the saved count of completed missions as text, set once on wake and not refreshed
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompletedMissionText : TextComponent
{
    protected override void Awake()
    {
        base.Awake();
        SetText(SaveManager.Instance.CompletedMissionCount.ToString());
    }
}
