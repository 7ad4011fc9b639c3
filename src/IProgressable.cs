/*
 * A progress value with current and maximum counts, and a change callback.
 */
using System;

public interface IProgressable
{
	float Progress { get; }

	int Max { get; }

	int Current { get; }

	Action<float, int> OnProgressChange { get; set; }
}
