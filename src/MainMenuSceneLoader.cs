/*
 * Runs the main menu start-up sequence. The intro video plays first. A second video follows only
 * when the set language is selected on a first play. After that the menu music starts and a
 * one-time notification setup runs. Skip buttons appear after delays and call the same end
 * handlers. The button on this object loads the first level on a first play and the hangar scene
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class MainMenuSceneLoader : MonoBehaviour
{
    private SceneType _sceneType = SceneType.HangarMenu;
    public GameObject videoCanvas;
    public GameObject introCanvas;
    public GameObject menuMusic;
    public Button skipVideoButton;
    public Button skipIntroButton;
    public VideoPlayer videoPlayer;
    public VideoPlayer introPlayer;
    public Language language;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(LoadScene);
        skipVideoButton.onClick.AddListener(() => VideoEndReached(videoPlayer));
        skipIntroButton.onClick.AddListener(() => IntroEndReached(introPlayer));
    }

    private void Start()
    {
        // Invoke finds the method by its name string, so renaming ActivateSkipIntroButton would
        // stop the button from appearing, with no compile error.
        Invoke("ActivateSkipIntroButton", 6f);
        videoPlayer.loopPointReached += VideoEndReached;
        introPlayer.loopPointReached += IntroEndReached;
        introPlayer.Play();
        menuMusic.SetActive(false);
    }

    private void IntroEndReached(VideoPlayer source)
    {
        introCanvas.SetActive(false);
        // FirstPlay defaults to 1 when the key is absent, so a fresh install counts as a first
        // play.
        if (LanguageManager.Instance.SelectedLanguage == language && PlayerPrefs.GetInt("FirstPlay", 1) == 1)
        {
            videoCanvas.SetActive(true);
            menuMusic.SetActive(false);
            Invoke("ActivateSkipVideoButton", 5f);
            return;
        }

        videoCanvas.SetActive(false);
        menuMusic.SetActive(true);
        CheckAndInitializeNotification();
    }

    private void VideoEndReached(VideoPlayer source)
    {
        videoCanvas.SetActive(false);
        menuMusic.SetActive(true);
        CheckAndInitializeNotification();
    }

    private void ActivateSkipVideoButton()
    {
        skipVideoButton.gameObject.SetActive(true);
    }

    private void ActivateSkipIntroButton()
    {
        skipIntroButton.gameObject.SetActive(true);
    }

    private void CheckAndInitializeNotification()
    {
        // The flag is stored before Initialize is called, so the setup runs only on the first
        // call.
        if (PlayerPrefs.GetInt("IsNotificationPermissionShown") != 1)
        {
            PlayerPrefs.SetInt("IsNotificationPermissionShown", 1);
            NotificationManager.Instance.Initialize();
        }
    }

    private void LoadScene()
    {
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("FirstPlay", 1) == 1)
        {
            MissionManager.Instance.LoadScene("Level1nn");
        }
        else
        {
            MissionManager.Instance.LoadScene(_sceneType.ToString());
        }
    }
}
