/*
 * Activates its child objects one at a time in child order, as a chain of explosions.
 * StartChainExplosions hides every child and arms the timer; Update then reveals the first child
 * after the parent AirBurstBomb's initial delay and each later one after its time between
 * explosions, stopping after the last.
 */
using UnityEngine;

public class DelayedExplosions : MonoBehaviour
{
    bool _startExplosions;
    int _childIndex;

    float _timer;
    float _initialDelay, _timeBetween;

    void Awake()
    {
        // Needs an AirBurstBomb on this object or a parent.
        _initialDelay = GetComponentInParent<AirBurstBomb>().InitialDelay;
        _timeBetween = GetComponentInParent<AirBurstBomb>().TimeBetweenExplosions;
    }

    void Update()
    {
        if(_startExplosions)
        {
            _timer -= Time.deltaTime;

            if(_timer < 0)
            {
                _timer = _timeBetween;
                transform.GetChild(_childIndex).gameObject.SetActive(true);
                // Checked before the increment so the index never moves past the last child.
                if (_childIndex == transform.childCount - 1)
                {
                    _startExplosions = false;
                }
                _childIndex++;
            }
        }
    }

    public void StartChainExplosions()
    {
        if(transform.childCount == 0)
        {
            Debug.LogWarning("No Child of chain explosions!");
            return;
        }

        _startExplosions = true;
        _childIndex = 0;
        _timer = _initialDelay;

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
