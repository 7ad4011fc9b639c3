/*
 * When the object awakes, calls Load on each ILoadable component on the same object.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
    private void Awake()
    {
        var loadables = GetComponents<ILoadable>();
        foreach (var loadable in loadables)
        {
            loadable.Load();
        }
    }
}
