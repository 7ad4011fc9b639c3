/*
 * Turns this object to face TrackedObj every frame.
 */
using UnityEngine;

public class ObjectTracker : MonoBehaviour
{
    public GameObject TrackedObj;
    
    private void Update()
    {
        transform.LookAt(TrackedObj.transform);
    }
}
