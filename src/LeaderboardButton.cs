/*
 * On click, asks the leaderboard manager to show the leaderboards.
 */
using UnityEngine;

public class LeaderboardButton : ButtonComponent
{
    protected override void OnClick()
    {
        LeaderboardManager.Instance.ShowLeaderboards();
    }
}
