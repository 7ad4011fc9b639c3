/*
 * Returns this object to the pool _time seconds after each enable, once per activation.
 */
using UnityEngine;

public class TimedPoolee : MonoBehaviour
{
    [SerializeField] private float _time = 3f;

    private float _timer;

    private void OnEnable()
    {
        _timer = _time;
    }

    private void Update()
    {
        // Expired timers are skipped, so Despawn is not repeated.
        if(_timer <= 0)
            return;
        
        _timer -= Time.deltaTime;
        
        if(_timer <= 0)
            PoolManager.Despawn(gameObject);
    }
}
