/*
 * Scrolls a ScrollRect sideways while the pointer is held on this button. Pointer down and up set
 * a flag, and each Update with the flag set moves the normalized position in the serialized
 * direction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public enum Direction
{
	Left,
	Right
}
public class ArrowButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private Direction _direction;
	[SerializeField]
	private ScrollRect _scrollRect;

	private bool _isPressed;

	private void Move()
	{
		if (_direction == Direction.Left)
		{
			// The rate is 2 normalized units per second, so the full 0 to 1 range takes half a
			// second.
			_scrollRect.horizontalNormalizedPosition -= Time.deltaTime * 2; 
		}
		else
		{
			_scrollRect.horizontalNormalizedPosition += Time.deltaTime * 2;
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		_isPressed = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		_isPressed = false;
	}

	private void Update()
	{
		if(_isPressed)
		{
			Move();
		}
	}
}
