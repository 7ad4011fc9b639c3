/*
 * A shot shown from a start point toward a target point.
 */
using UnityEngine;

public interface IRenderedFire
{
	void Fire(Vector3 start, Vector3 target);
}
