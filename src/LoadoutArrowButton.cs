/*
 * Passes its serialized direction to the assigned ScrollSnap whenever the button is clicked.
 */
using UnityEngine;

public class LoadoutArrowButton : ButtonComponent
{
    [SerializeField] private Direction _direction;
    [SerializeField] private ScrollSnap _scrollSnap;

    protected override void OnClick()
    {
        _scrollSnap.OnArrowButtonClick(_direction);
    }
}
