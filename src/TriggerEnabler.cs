/*
 * Activates _transform's game object when trigger raises TriggerAction; trigger must be set before
 * Awake subscribes.
 */
using UnityEngine;

public class TriggerEnabler : MonoBehaviour
{
    public ITrigger trigger;
    [SerializeField] private Transform _transform;

    private void Awake()
    {
        trigger.TriggerAction += () => { EnableGameObject(); };
    }

    private void EnableGameObject()
    {
        _transform.gameObject.SetActive(true);
    }
}
