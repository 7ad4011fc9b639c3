/*
 * Objective in which the survivor must outlive a time limit. The timer counts up each frame and
 * passes the objective at the limit. The survivor's death completes the objective if it comes
 * after the limit and fails it if it comes before. Progress and the survivor as tracked target are
 * exposed.
 */
using UnityEngine;

public class TimedSurviveObjective : Objective, ITrackable, IProgressable
{
	[SerializeField] private float _timeLimit;
	private float _timer;
	public Unit Survivor;

	public float Progress => Timer / TimeLimit;
	public int Max => Mathf.CeilToInt(TimeLimit);
	public int Current => Mathf.RoundToInt(Timer);

	public float TimeLimit
	{
		get => _timeLimit;
		private set => _timeLimit = value;
	}

	public float Timer
	{
		get => _timer;
		private set => _timer = value;
	}

	public System.Action<float, int> OnProgressChange { get; set; }
	public System.Action<Unit> OnTargetChange { get; set; }

	public bool Boss => false;

	protected override void Awake()
	{
		base.Awake();

		OnTargetChange += (unit) => { };
		OnProgressChange += (progress, count) => { };

		Timer = 0;
		Survivor.OnDeath += (delay, weapon) => CheckCompletion();
	}

	private void Update()
	{
		if (Timer >= TimeLimit)
		{
			return;
		}
        
		Timer += Time.deltaTime;
		OnProgressChange(Progress, Current);
		if (Timer >= TimeLimit)
		{
			Pass();
		}
        
	}


	public Unit GetTarget() => Survivor;

	private void CheckCompletion()
	{
		// HasPassed is set only by Pass at the time limit, so a death before then takes the Fail
		// branch.
		if (HasPassed)
		{
			Complete();
		}
		else
		{
			Fail();
		}
	}

	protected override void Complete()
	{
		base.Complete();
		OnTargetChange(null);
	}

	protected override void Fail()
	{
		base.Fail();
		OnTargetChange(null);
	}
}
