using UnityEngine;

// TabManager opens and closes panels from its own Awake, so nothing here waits for the panel's Awake.
public class TabbedPanel : MonoBehaviour
{
    public virtual void OpenPanel()
    {
        gameObject.SetActive(true);
    }

    public virtual void ClosePanel()
    {
        gameObject.SetActive(false);
    }
}
