/*
 * Shows the player's kill count as text, set once on wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillText : TextComponent
{
    protected override void Awake()
    {
        base.Awake();
        SetText(Player.Instance.KillCount.Count.ToString());
    }
}
