/*
 * One upgrade level: an integer amount paired with its price.
 */
using System;

[Serializable]
public class IntLevel
{
	public int Amount;

	public int Price;
}
