/*
 * Shows the first child panel whenever the mission manager raises its scene-load event.
 */
using UnityEngine;

public class LoadingCanvas : MonoBehaviour
{
	private void Start()
	{
		MissionManager.Instance.OnSceneLoad += () => OpenLoadingPanel();
	}

	private void OpenLoadingPanel()
	{
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
