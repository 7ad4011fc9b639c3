/*
 * Base for mission objectives, holding the translated description and three one-way state flags
 * with matching events. Pass, Complete and Fail each set their own flag and raise their event at
 * most once.
 */
using UnityEngine;

public abstract class Objective : MonoBehaviour
{
	public ObjectiveData ObjectiveData;
	private string _description;
	public event System.Action ObjectivePassedEvent;
	public event System.Action ObjectiveCompleteEvent;
	public event System.Action ObjectiveFailedEvent;

	public bool HasPassed { get; private set; }
	public bool IsComplete { get; private set; }
	public bool IsFailed { get; private set; }

	public virtual string Description
	{
		get
		{
			// The text is fetched on first read and cached. An empty string counts as missing, so
			// it is fetched again.
			if (_description == null || _description.Length == 0)
			{
				Description = LanguageManager.GetText(ObjectiveData.Description);
			}
			return _description;
		}
		protected set => _description = value;
	}

	protected virtual void Awake()
	{
		// Empty handlers keep the events non-null, so raising them needs no null check.
		ObjectivePassedEvent += () => { };
		ObjectiveCompleteEvent += () => { };
		ObjectiveFailedEvent += () => { };
	}

	protected virtual void Pass()
	{
		if (HasPassed || IsComplete || IsFailed)
		{
			return;
		}
        
		HasPassed = true;
		ObjectivePassedEvent();
	}

	protected virtual void Complete()
	{
		// Whichever happens first wins: a failed objective never completes.
		if (IsComplete || IsFailed)
		{
			return;
		}

		IsComplete = true;
		ObjectiveCompleteEvent();
	}

	protected virtual void Fail()
	{
		// A completed objective never fails.
		if (IsFailed || IsComplete) return;

		IsFailed = true;
		ObjectiveFailedEvent();
	}
}
