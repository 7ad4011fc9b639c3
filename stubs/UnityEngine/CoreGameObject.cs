// Stand-in for Unity's UnityEngine.GameObject (plain C#; Unity is not here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform _transform;
        internal bool activeSelfFlag = true;
        internal bool isPrefabRoot, keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            _transform = new Transform();
            Engine.Attach(this, _transform);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        /// <summary>
        /// This stub stores any int, while Unity keeps layers within 0 to 31 and reports an error
        /// for other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            Engine.ChangeHierarchy(this, () => activeSelfFlag = value);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list, true);
            return list.Count > 0 ? list[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list, false);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t._parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        // Depth first, the object itself first; inactive objects only when asked for.
        private static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool firstOnly)
        {
            if (includeInactive || go.activeInHierarchy)
                foreach (Component c in go.components)
                    if (c is T t) { list.Add(t); if (firstOnly) return true; }
            foreach (Transform child in go._transform.children)
                if (Collect(child.gameObject, includeInactive, list, firstOnly)) return true;
            return false;
        }

        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value);
    }
}
