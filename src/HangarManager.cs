using UnityEngine;

// Exists only in the hangar scene; Upgradable reads whether it is there.
public class HangarManager : MonoBehaviour
{
    public static HangarManager Instance;

    private void Awake()
    {
        Instance = this;
    }
}
