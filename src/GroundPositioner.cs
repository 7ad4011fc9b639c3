/*
 * On enable, lifts the object to 2 units above the level height, keeping x and z, then starts its
 * DelayedExplosions chain.
 */
using UnityEngine;

public class GroundPositioner : MonoBehaviour
{
    const float SPAWN_HEIGHT_OFFSET = 2;

    void OnEnable()
    {
        Vector3 tempPos = transform.position;
        tempPos.y = LevelBoundaries.LevelHeight + SPAWN_HEIGHT_OFFSET;
        transform.position = tempPos;

        GetComponent<DelayedExplosions>().StartChainExplosions();
    }
}
