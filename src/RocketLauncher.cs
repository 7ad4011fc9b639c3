/*
 * A launcher whose munitions are homing missiles. SetMunition passes Targets to each missile's
 * Init. Targets is either the serialized list or a single target set by SetTarget.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class RocketLauncher : Launcher
{
	[SerializeField]
	private List<Transform> _targets;

	public virtual List<Transform> Targets => _targets;

	protected override void SetMunition(GameObject missile)
	{
		base.SetMunition(missile);
		missile.GetComponent<HomingMissile>().Init(Targets);
	}

	public virtual void SetTarget(Transform target)
	{
		// A new list replaces the old one. Missiles copy it on Init, so earlier rounds keep their
		// targets.
		_targets = new List<Transform>();
		_targets.Add(target);
	}
}
