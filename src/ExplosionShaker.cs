/*
 * Requests a shake from the ShakingPivot singleton each time this object is enabled, if one
 * exists.
 */
using UnityEngine;

public class ExplosionShaker : MonoBehaviour
{
    void OnEnable()
    {
        if (ShakingPivot.Instance)
            ShakingPivot.Instance.Shake(5f, 3);
    }
}
