using System.Collections.Generic;
using UnityEngine;

// The HUD layer marking what the mission tracks: one marker per trackable of the scene on its
// current target, a boss marker for a boss, moved each frame to the target's screen point.
public class TargetTracker : MonoBehaviour
{
    [SerializeField] private GameObject _markerPrefab;
    [SerializeField] private GameObject _bossMarkerPrefab;

    private readonly Dictionary<ITrackable, (Unit Target, GameObject Marker)> _markers =
        new Dictionary<ITrackable, (Unit Target, GameObject Marker)>();
    private readonly List<ITrackable> _trackables = new List<ITrackable>();

    // Subscribed in Awake, after the objectives have woken, so every trackable has a listener
    // before its target can change.
    private void Awake()
    {
        foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
        {
            if (behaviour is ITrackable trackable)
            {
                _trackables.Add(trackable);
                trackable.OnTargetChange += target => Mark(trackable, target);
            }
        }
    }

    // Targets are read in Start, once every unit and objective has set them up.
    private void Start()
    {
        foreach (ITrackable trackable in _trackables)
        {
            Mark(trackable, trackable.GetTarget());
        }
    }

    private void Mark(ITrackable trackable, Unit target)
    {
        if (_markers.TryGetValue(trackable, out var old))
        {
            _markers.Remove(trackable);
            Destroy(old.Marker);
        }

        if (target)
            _markers[trackable] = (target, Instantiate(trackable.Boss ? _bossMarkerPrefab : _markerPrefab, transform));
    }

    // Markers of targets behind the camera, inactive or gone are hidden.
    private void LateUpdate()
    {
        foreach ((Unit target, GameObject marker) in _markers.Values)
        {
            if (!target || !target.gameObject.activeInHierarchy)
            {
                marker.SetActive(false);
                continue;
            }
            Vector3 point = MainCamera.Camera.WorldToScreenPoint(target.Body.position);
            marker.SetActive(point.z > 0f);
            marker.transform.position = new Vector3(point.x, point.y, 0f);
        }
    }
}
