using UnityEngine;

// A path laid out in the scene: its children, in order, are the points.
public class NavigationPath : MonoBehaviour
{
    public int Count => transform.childCount;

    public Vector3 GetPoint(int index)
    {
        return transform.GetChild(index).position;
    }
}
