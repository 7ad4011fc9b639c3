/*
 * Exposes a settable action that the implementing object runs when triggered.
 */
using System;

public interface ITrigger
{
	Action TriggerAction { get; set; }
}
