/*
 * Editor-created asset holding one array of NameIconTuple entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New IconMatrix", menuName = "IconMatrix/IconMatrix", order = 2)]
public class IconMatrix : ScriptableObject
{
	public NameIconTuple[] List;
}
