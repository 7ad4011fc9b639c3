// Stand-in for Unity's UnityEngine.Component, Behaviour, MonoBehaviour and ScriptableObject (plain C#; Unity is not here).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        // Engine state of this component; never copied by Instantiate.
        internal GameObject _gameObject;
        internal int serial;
        internal bool awoken, enabledCalled, started;

        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject?._transform;
        public override string name { get => _gameObject?.name; set => _gameObject.name = value; }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();

        // What EngineHost.Describe prints for this component (null: nothing to show).
        internal virtual string Describe() => null;
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; Engine.EnabledChanged(this); }
        }

        public bool isActiveAndEnabled => _enabled && _gameObject != null && _gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(routine);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    /// <summary>
    /// This stub's ScriptableObject is empty, unlike Unity's, which also provides CreateInstance.
    /// </summary>
    public class ScriptableObject : Object { }
}
