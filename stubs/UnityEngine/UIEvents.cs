// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityAction) and UnityEngine.EventSystems pointer events (plain C#; Unity is not here).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>
    /// Unity's UnityEvent also runs persistent listeners set in the Inspector and has
    /// RemoveListener; this stub runs only the calls given to AddListener.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

    /// <summary>
    /// Unity's PointerEventData is constructed from an EventSystem and carries button and drag
    /// data; this stub has a parameterless constructor and only a position.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}
