/*
 * Something with a current Unit target, a change callback and boss flag.
 */
using System;

public interface ITrackable
{
	bool Boss { get; }

	Unit GetTarget();

	Action<Unit> OnTargetChange { get; set; }
}
