using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static SceneKit;

// The MainMenu scene (build index 0): the intro and story videos, the menu music and the start button.
public static class MainMenuScene
{
    public static void Build()
    {
        // Kept across scene loads: the analytics and the service stand-ins.
        var services = Make("AnalyticManager");
        Add<AnalyticManager>(services);
        Add<NotificationManager>(services);
        Add<LeaderboardManager>(services);

        Add<DataContainer>(Make("DataContainer"));
        Add<MissionManager>(Make("MissionManager"));
        Add<LanguageManager>(Make("LanguageManager"));
        Add<SaveManager>(Make("SaveManager"));

        var menuMusic = Inactive(Make("MenuMusic"));
        var music = Add<AudioSource>(menuMusic);
        music.clip = Audio("MenuMusic", 95f);
        music.loop = true;

        var skip = Words("Skip", "Skip", "تخطَّ");

        var canvas = UI("Canvas", null);
        var start = Button(canvas, "Start", Words("StartGame", "Start", "ابدأ"));

        // Over the menu: the intro plays first, the story video after it on a first play.
        var introCanvas = UI("IntroCanvas", null);
        var introPlayer = Add<VideoPlayer>(UI("Video", introCanvas));
        introPlayer.clip = Video("Intro", 10f);
        var skipIntro = Inactive(Button(introCanvas, "Skip", skip));

        var videoCanvas = Inactive(UI("VideoCanvas", null));
        var videoPlayer = Add<VideoPlayer>(UI("Video", videoCanvas));
        videoPlayer.clip = Video("Story", 30f);
        var skipVideo = Inactive(Button(videoCanvas, "Skip", skip));

        Add<MainMenuSceneLoader>(start,
            "videoCanvas", videoCanvas,
            "introCanvas", introCanvas,
            "menuMusic", menuMusic,
            "skipVideoButton", skipVideo.GetComponent<Button>(),
            "skipIntroButton", skipIntro.GetComponent<Button>(),
            "videoPlayer", videoPlayer,
            "introPlayer", introPlayer,
            // The story video is narrated in English only.
            "language", Asset<Language>("Data/Languages/English"));

        LoadingCanvas();
    }

    // The loading panel (first child) shows when MissionManager starts a scene load.
    public static GameObject LoadingCanvas()
    {
        var loading = UI("LoadingCanvas", null);
        Add<LoadingCanvas>(loading);
        var panel = Inactive(Image(loading, "LoadingPanel", "LoadingBackground").gameObject);
        Localized(panel, "Text", Words("Loading", "Loading...", "جارٍ التحميل..."));
        return loading;
    }
}
