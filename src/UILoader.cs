/*
 * Calls Load on each ILoadable component on this object when it awakes.
 */
using UnityEngine;

public class UILoader : Loader
{
	private void Awake()
	{
		var loadables = GetComponents<ILoadable>();
		foreach (var loadable in loadables)
		{
			loadable.Load();
		}
	}
}
