// Stand-in for the platform leaderboard service: the request is written to the log (plain C#; the platform is not here).
using UnityEngine;

public class LeaderboardManager : MonoBehaviour
{
    public static LeaderboardManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowLeaderboards()
    {
        Debug.Log("Leaderboards: show");
    }
}
