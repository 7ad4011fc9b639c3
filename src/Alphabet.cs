/*
 * Editor-created asset whose only data is a ReadOrder value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Alphabet", menuName = "Localization/Alphabet", order = 2)]
public class Alphabet : ScriptableObject
{
	public ReadOrder ReadOrder;
}
