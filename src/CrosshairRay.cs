/*
 * Each frame, casts a ray through the screen centre and stores the hit in static HitPosition.
 * Passing this instance as a comparer, as AutoTargetSystem does, orders units by their distance to
 * that point.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrosshairRay : MonoBehaviour, IComparer<Unit>
{
    public static CrosshairRay Instance;
    
    [SerializeField]
    private LayerMask _mask;

    public static Vector3 HitPosition { get; private set; }

    private void Awake()
    {
        Instance = this;
    }
    
    void Update()
    {
        HitPosition = CrosshairRaycast();
    }

    Vector3 CrosshairRaycast()
    {
        RaycastHit hit;
        Ray ray = MainCamera.Camera.ScreenPointToRay(new Vector2(Screen.width/2, Screen.height/2));
        // Only colliders in _mask within 2000 units count. A miss yields positiveInfinity, making
        // every distance infinite.
        if (Physics.Raycast(ray, out hit, 2000f, Instance._mask.value))
        {
            Debug.DrawLine(ray.origin, hit.point, Color.red);
            return hit.point;
        }

        return Vector3.positiveInfinity;
    }

    /// <summary>
    /// Sorts by distance to the crosshair hit; equal distances compare as zero.
    /// </summary>
    public int Compare(Unit a, Unit b)
    {
        return Vector3.Distance(a.transform.position, HitPosition).CompareTo(Vector3.Distance(b.transform.position, HitPosition));
    }
}
