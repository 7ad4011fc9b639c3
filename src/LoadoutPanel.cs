/*
 * Close raises OnClose; the empty handler added in Awake keeps the event non-null.
 */
using UnityEngine;

public class LoadoutPanel : MonoBehaviour
{
    public event System.Action OnClose;

    private void Awake()
    {
        OnClose += () => {};
    }

    public void Close() => OnClose();
}
