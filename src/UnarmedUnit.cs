/*
 * Concrete Unit with no weapon and no members of its own.
 */
using UnityEngine;

public class UnarmedUnit : Unit
{
}
