// Stand-in for the push notification service: the request is written to the log (plain C#; the device is not here).
using UnityEngine;

public class NotificationManager : MonoBehaviour
{
    public static NotificationManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void Initialize()
    {
        Debug.Log("Notifications: initialize");
    }
}
