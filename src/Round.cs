/*
 * Base for moving munitions. Update calls Move each frame, and Move does nothing unless
 * overridden.
 */
using UnityEngine;

public abstract class Round : MonoBehaviour
{
	protected virtual void Update()
	{
		Move();
    }

	protected virtual void Move()
	{
	}
}
