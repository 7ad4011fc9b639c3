using System.Collections.Generic;
using UnityEngine;

// HUD layer marking enemy missiles in flight and armed enemy launchers, one marker each.
public class MissileCanvas : MonoBehaviour
{
    public static MissileCanvas Instance;

    [SerializeField] private GameObject _markerPrefab;

    private readonly Dictionary<Component, GameObject> _markers = new Dictionary<Component, GameObject>();
    private readonly List<Component> _destroyed = new List<Component>();

    private void Awake()
    {
        Instance = this;
    }

    public void AddToList(EnemyMissile missile) => Add(missile);

    public void AddToList(EnemyRocketLauncher launcher) => Add(launcher);

    // A missile leaves both on explosion and on despawn, so removing an absent entry does nothing.
    public void RemoveFromList(EnemyMissile missile) => Remove(missile);

    public void RemoveFromList(EnemyRocketLauncher launcher) => Remove(launcher);

    private void Add(Component entry)
    {
        if (!_markers.ContainsKey(entry))
        {
            _markers[entry] = Instantiate(_markerPrefab, transform);
        }
    }

    private void Remove(Component entry)
    {
        if (_markers.TryGetValue(entry, out GameObject marker))
        {
            _markers.Remove(entry);
            Destroy(marker);
        }
    }

    // After the entries have moved this frame; markers of entries behind the camera or inactive hide.
    private void LateUpdate()
    {
        foreach (KeyValuePair<Component, GameObject> pair in _markers)
        {
            if (!pair.Key)
            {
                _destroyed.Add(pair.Key);
                continue;
            }
            Vector3 point = MainCamera.Camera.WorldToScreenPoint(pair.Key.transform.position);
            pair.Value.SetActive(point.z > 0f && pair.Key.gameObject.activeInHierarchy);
            pair.Value.transform.position = new Vector3(point.x, point.y, 0f);
        }
        foreach (Component entry in _destroyed)
        {
            Remove(entry);
        }
        _destroyed.Clear();
    }
}
