/*
 * Objective failed when the timer reaches the time limit. Until then it reports elapsed time as
 * progress every frame.
 */
using UnityEngine;

public class TimeLimitObjective : Objective, IProgressable
{
	[SerializeField] private float _timeLimit;
	private float _timer;

	public float Progress => Timer / TimeLimit;
	public System.Action<float, int> OnProgressChange { get; set; }

	/// <summary>
	/// Example: a limit of 30.5 gives a Max of 31, and a timer of 2.6 gives a Current of 3.
	/// </summary>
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

	protected override void Awake()
	{
		base.Awake();

		OnProgressChange += (progress, count) => { };

		Timer = 0;
	}

	private void Update()
	{
		// The timer stops once the limit is hit, so progress updates end and Fail is reached only
		// once.
		if (Timer >= TimeLimit)
		{
			return;
		}
        
		Timer += Time.deltaTime;
		OnProgressChange(Progress, Current);
		if (Timer >= TimeLimit)
		{
			Fail();
		}
        
	}
}
