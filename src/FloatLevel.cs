/*
 * A float amount paired with the integer price of that level.
 */
using System;

[Serializable]
public class FloatLevel
{
	public float Amount;

	public int Price;
}
