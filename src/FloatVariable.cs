/*
 * Asset holding a single float that other assets can reference.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FloatVariable", menuName = "FloatVariable", order = 1)]
public class FloatVariable : ScriptableObject
{
    public float Value;
}
