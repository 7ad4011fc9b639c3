/*
 * Empty subclass of UnarmedUnit, usable as its own component type.
 */
using UnityEngine;

public class Civilian : UnarmedUnit
{
}
