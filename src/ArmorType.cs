/*
 * Editor-created asset with no fields, so only the instance itself carries meaning.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ArmorType", menuName = "Enums/ArmorType", order = 1)]
public class ArmorType : ScriptableObject
{
}
