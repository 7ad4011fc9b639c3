using UnityEngine;

/// <summary>
/// Completes once the kill count reported by KillListener reaches KillLimit.
/// </summary>
public class KillEnemiesObjective : Objective
{
	public int KillLimit;

	public override string Description
	{
		get
		{
			if (base.Description == null || base.Description.Length == 0)
			{
				// The text is built once with KillLimit filled in and cached through the base
				// setter.
				Description = LanguageManager.GetText(ObjectiveData.Description, KillLimit);
			}
			return base.Description;
		}
	}

    protected override void Awake()
    {
        base.Awake();
        KillListener.Instance.OnUnitKill += Kill;
    }

	private void Kill(int count)
	{
		// The comparison uses the running count passed in, not a count kept here.
		if (count >= KillLimit)
		{
			Complete();
		}
	}
}
