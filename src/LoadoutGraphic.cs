/*
 * Base for loadout UI pieces with a run-once Init called from Awake: the first call returns false,
 * and later calls return true.
 */
using UnityEngine;

public abstract class LoadoutGraphic : MonoBehaviour
{
    public DisplayType DisplayType;
    bool _initialized = false;

    protected virtual void Awake() => Init();

    public virtual bool Init()
    {
        if(_initialized) return true;

        _initialized = true;

        return false;
    }
}
