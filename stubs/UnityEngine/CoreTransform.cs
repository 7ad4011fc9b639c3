// Stand-in for Unity's UnityEngine.Transform and RectTransform (plain C#; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 _localPosition = Vector3.zero;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public int childCount => children.Count;

        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.LocalToWorld(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.WorldToLocal(value);
        }

        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        // A point in this transform's local space to world space, and back.
        internal Vector3 LocalToWorld(Vector3 p)
        {
            Vector3 v = _localRotation * Vector3.Scale(_localScale, p) + _localPosition;
            return _parent == null ? v : _parent.LocalToWorld(v);
        }

        internal Vector3 WorldToLocal(Vector3 p)
        {
            Vector3 v = (_parent == null ? p : _parent.WorldToLocal(p)) - _localPosition;
            v = Quaternion.Inverse(_localRotation) * v;
            return new Vector3(Divide(v.x, _localScale.x), Divide(v.y, _localScale.y), Divide(v.z, _localScale.z));
        }

        private static float Divide(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : TransformDirection(translation);

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) _localRotation = _localRotation * q;
            else rotation = q * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(direction, Vector3.up);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public int GetSiblingIndex() => _parent != null ? _parent.children.IndexOf(this) : Engine.Roots(gameObject).IndexOf(gameObject);

        public void SetAsLastSibling()
        {
            if (_parent != null) { _parent.children.Remove(this); _parent.children.Add(this); }
            else { Engine.objects.Remove(gameObject); Engine.objects.Add(gameObject); }
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent)) return;
            for (Transform t = parent; t != null; t = t._parent)
                if (t == this) throw new UnityException("Cannot make " + name + " a child of itself or of its own children.");
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            Engine.ChangeHierarchy(gameObject, () =>
            {
                _parent?.children.Remove(this);
                _parent = parent;
                parent?.children.Add(this);
                if (!worldPositionStays) return;
                position = p;
                rotation = r;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                _localScale = new Vector3(Divide(s.x, ps.x), Divide(s.y, ps.y), Divide(s.z, ps.z));
            });
        }

        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

        internal void CopyLocal(Transform from)
        {
            _localPosition = from._localPosition;
            _localRotation = from._localRotation;
            _localScale = from._localScale;
            if (this is RectTransform to && from is RectTransform rt) to.sizeDelta = rt.sizeDelta;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
