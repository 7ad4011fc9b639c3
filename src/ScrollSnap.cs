using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Sits on a loadout list: scrolls its ScrollRect to one button at a time and displays that loadout.
public class ScrollSnap : MonoBehaviour
{
    [SerializeField] private float _snapSpeed = 10f;

    private ScrollRect _scrollRect;
    private List<LoadoutButton> _buttons = new List<LoadoutButton>();
    private int _index;
    private float _targetPosition;
    private bool _snapping;

    // Called by the list once all its buttons exist, which may be before this object's Awake.
    public void Init()
    {
        _scrollRect = GetComponentInChildren<ScrollRect>(true);
        // The list is still inactive when it builds its buttons, so inactive ones count too.
        _buttons = new List<LoadoutButton>(GetComponentsInChildren<LoadoutButton>(true));
        // Follows whatever loadout is displayed, so the arrows start from it.
        LoadoutManager.Instance.OnLoadoutDisplay += (LoadoutData loadout) => Follow(loadout);
    }

    public void SetTargetIndex(int index)
    {
        if (_buttons.Count == 0) return;
        ScrollTo(index);
        _buttons[_index].Display();
    }

    public void OnArrowButtonClick(Direction direction)
    {
        SetTargetIndex(_index + (direction == Direction.Left ? -1 : 1));
    }

    private void Follow(LoadoutData loadout)
    {
        int index = _buttons.FindIndex(button => button.WeaponData == loadout);
        if (index >= 0)
        {
            ScrollTo(index);
        }
    }

    private void ScrollTo(int index)
    {
        _index = Mathf.Clamp(index, 0, _buttons.Count - 1);
        _targetPosition = _buttons.Count > 1 ? (float)_index / (_buttons.Count - 1) : 0f;
        _snapping = true;
    }

    // Eases toward the target and then lets go, so other scrolling is not fought.
    private void Update()
    {
        if (!_snapping) return;
        float position = Mathf.Lerp(_scrollRect.horizontalNormalizedPosition, _targetPosition, Time.deltaTime * _snapSpeed);
        if (Mathf.Abs(position - _targetPosition) < 0.001f)
        {
            position = _targetPosition;
            _snapping = false;
        }
        _scrollRect.horizontalNormalizedPosition = position;
    }
}
