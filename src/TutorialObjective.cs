/*
 * Completes when the tutorial manager reports that the tutorial is finished.
 */
using UnityEngine;

public class TutorialObjective : Objective
{
	protected override void Awake()
	{
		base.Awake();
		TutorialManager.Instance.OnTutorialComplete += () => Complete();
	}
}
