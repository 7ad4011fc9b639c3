/*
 * Completes when the flare launcher reports a flare launch.
 */
using UnityEngine;

public class UseFlareObjective : Objective
{
	protected override void Awake()
	{
		base.Awake();
		FlareLauncher.Instance.OnFlareLaunch += () => Complete();
	}
}
