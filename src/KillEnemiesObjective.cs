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
			if (base.Description == LanguageManager.GetText(ObjectiveData.Description))
			{
				// The base caches the unformatted text; it is replaced once with KillLimit filled
				// in, through the base setter.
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
