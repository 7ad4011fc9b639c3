/*
 * Button handler that sets the time scale back to 1 and loads the set scene by its enum name.
 * RestartScene reloads the active scene by its build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
	public SceneType SceneType;

	private void Awake()
	{
		GetComponent<Button>().onClick.AddListener(LoadScene);
	}

	private void LoadScene()
	{
		Time.timeScale = 1;
		MissionManager.Instance.LoadScene(SceneType.ToString());
	}

	public static void RestartScene()
	{
        Time.timeScale = 1;
		MissionManager.Instance.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
}
