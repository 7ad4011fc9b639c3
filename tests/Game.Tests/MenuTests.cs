/*
 * Runs the main menu and HangarMenu scenes through clicks, typing and waits, and checks the
 * described screen, PlayerPrefs and the host's log. Most tests seed PlayerPrefs with Save;
 * ToHangar then restarts past the first play and taps Start. AssertLoads taps a button that should
 * load a scene and ends the frame, so the load queued through SceneManager takes effect. A test
 * that never calls ToHangar begins on a first play's menu, as GameTest leaves it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPlaysTheIntroTheStoryOnAFirstPlayAndStartsTheFirstLevel()
    {
        // Nothing is saved yet, so this is a first play and the intro video plays.
        Assert.Contains("Video  [video Intro playing]", Screen("IntroCanvas"));
        // The Skip button stays hidden until about 6 s; at 6.1 s it is shown, and clicking it
        // makes Do return null.
        Do("wait 5.9");
        Assert.False(Find("IntroCanvas/Skip").activeSelf);
        Do("wait 0.2");
        Assert.Null(Do("click IntroCanvas/Skip"));
        // Skipping ends the intro like its end does, so the first play's story video still comes.
        Assert.False(Find("IntroCanvas").activeSelf);
        Assert.Contains("Video  [video Story playing]", Screen("VideoCanvas"));
        // Menu music is held off while the story plays and starts once the story is skipped.
        Assert.False(Find("MenuMusic").activeSelf);
        // The story's Skip appears between 4.9 and 5.1 s.
        Do("wait 4.9");
        Assert.False(Find("VideoCanvas/Skip").activeSelf);
        Do("wait 0.2");
        Assert.Null(Do("click VideoCanvas/Skip"));
        Assert.Contains("[audio MenuMusic playing]", Screen("MenuMusic"));
        // Assert.Single with a value requires exactly one log line equal to it.
        Assert.Single(EngineHost.Log, "Notifications: initialize");
        AssertLoads("Canvas/Start", "Level1nn");

        // A first play on a device in a language the story is not narrated in: the menu speaks it,
        // the intro's end starts the music; the notification permission was asked already.
        EngineHost.SetSystemLanguage(SystemLanguage.Arabic);
        Restart();
        Assert.Contains("Text  [text \"ابدأ\"]", Screen("Canvas/Start"));
        // Waiting 10.1 s runs the intro to its end without a skip, and the story canvas never
        // becomes active.
        Do("wait 10.1");
        Assert.False(Find("VideoCanvas").activeSelf);
        Assert.Contains("[audio MenuMusic playing]", Screen("MenuMusic"));
        Assert.DoesNotContain("Notifications: initialize", EngineHost.Log);
        AssertLoads("Canvas/Start", "Level1nn");
    }

    [Fact]
    public void TabsSwitchPanelsAndSecondaryPanelsOpenAndClose()
    {
        // Checks the exact described layout: the open tab uses TabActive and a pose, the other
        // uses TabInactive with grey text, Start's label depends on the tab, and only the open
        // tab's panel is active.
        void AssertTab(string open, string closed, string startText)
        {
            var tabs = Screen("Canvas/Tabs");
            Assert.Contains($"{open}  [sprite TabActive; button; pose Active]\n    Text  [text \"{open}\"]", tabs);
            Assert.Contains($"{closed}  [sprite TabInactive; button]\n    Text  [text \"{closed}\", color (0.67, 0.67, 0.67, 0.67)]", tabs);
            Assert.Contains($"Start  [sprite StartButton; button; pose StartButton]\n    Text  [text \"{startText}\"]", tabs);
            Assert.True(Find($"Canvas/{open}Panel").activeSelf && !Find($"Canvas/{closed}Panel").activeSelf);
        }
        ToHangar();
        Assert.Equal("HangarMenu", Do("scene"));
        AssertTab("Missions", "Hangar", "Next");
        Do("click Canvas/Tabs/Hangar");
        AssertTab("Hangar", "Missions", "Start Mission");
        Do("click Canvas/Tabs/Missions");
        AssertTab("Missions", "Hangar", "Next");

        Do("click Canvas/TopBar/Profile");
        Assert.True(Find("Canvas/ProfilePanel").activeSelf);
        // Opening Settings closes Profile; Credits opens from Settings, and each panel closes with
        // its own Close.
        Do("click Canvas/TopBar/Settings");
        Assert.True(Find("Canvas/SettingsPanel").activeSelf && !Find("Canvas/ProfilePanel").activeSelf);
        Do("click Canvas/SettingsPanel/Credits");
        Assert.Contains("Text  [text \"A drone game\"]", Screen("Canvas/CreditsPanel"));
        Do("click Canvas/CreditsPanel/Close");
        Do("click Canvas/SettingsPanel/Close");
        Assert.False(Find("Canvas/CreditsPanel").activeSelf || Find("Canvas/SettingsPanel").activeSelf);
        Do("click Canvas/TopBar/Profile");
        Do("click Canvas/ProfilePanel/Close");
        Assert.False(Find("Canvas/ProfilePanel").activeSelf);
    }

    [Fact]
    public void MissionMapShowsStatesSelectsPlayableMissionsAndShowsTheirDetails()
    {
        // A finished Tutorial with one of its objectives done, and Mission1 as the saved
        // selection.
        Save(("Mission.Tutorial", (int)MissionStatus.Completed), ("Objective.Tutorial_UseFlare", 1), ("MissionName", "Mission1"));
        ToHangar();
        var map = Screen("Canvas/MissionsPanel/Map");
        // Expected states: the completed Tutorial and its road to Mission1, a playable and
        // highlighted Mission1, and a greyed, locked Mission2 with its road; the details start on
        // Mission1.
        Assert.Contains("Tutorial  [button]\n    Icon  [sprite AssaultCompletedEasy]\n  RoadToMission1  [sprite Road]", map);
        Assert.Contains("Mission1  [button]\n    Highlight  [sprite MissionHighlight]\n    Icon  [sprite AssaultPlayableEasy]", map);
        Assert.Contains("RoadToMission2  [sprite Road, color (0.60, 0.60, 0.60, 0.50)]\n  Mission2  [button]\n    Icon  [sprite MissionLocked, color (0.60, 0.60, 0.60, 0.50)]", map);
        Assert.Contains("Name  [text \"Desert Strike\"]", Screen("Canvas/MissionsPanel/Details"));

        Do("click Canvas/MissionsPanel/Map/Tutorial");
        Assert.True(Find("Canvas/MissionsPanel/Map/Tutorial/Highlight").activeSelf);
        Assert.False(Find("Canvas/MissionsPanel/Map/Mission1/Highlight").activeSelf);
        // Selecting a playable mission moves the highlight and saves it as MissionName.
        Assert.Equal("Tutorial", PlayerPrefs.GetString("MissionName"));
        var details = Screen("Canvas/MissionsPanel/Details");
        Assert.Contains("Name  [text \"Training\"]\n  Briefing  [text \"Learn to fly the drone and use its weapons.\"]\n  Difficulty  [text \"Easy\"]\n  TypeImage  [sprite AssaultMissionEasy]", details);
        Assert.Contains("[sprite ObjectiveCompletedBackground]\n      Check  [sprite ObjectiveCompleted]\n      Text  [text \"Launch a flare\"]", details);
        Assert.Contains("[sprite ObjectiveIncompleteBackground]\n      Check  [sprite ObjectiveIncomplete]\n      Text  [text \"Take no damage\"]", details);
        // Four objective rows, and exactly one badge uses ObjectiveCompleted, matching the one
        // saved objective.
        Assert.Equal(4, Find("Canvas/MissionsPanel/Details/Objectives").transform.childCount);
        Assert.Equal(1, Find("Canvas/MissionsPanel/Details/Badges").GetComponentsInChildren<UnityEngine.UI.Image>().Count(badge => badge.sprite.name == "ObjectiveCompleted"));
        Assert.False(Find("Canvas/MissionsPanel/Details/LockImage").activeSelf);

        // A locked mission cannot be selected: its highlight stays off, and both MissionName and
        // the details stay on Tutorial.
        Do("click Canvas/MissionsPanel/Map/Mission2");
        Assert.False(Find("Canvas/MissionsPanel/Map/Mission2/Highlight").activeSelf);
        Assert.Equal("Tutorial", PlayerPrefs.GetString("MissionName"));
        Assert.Contains("Name  [text \"Training\"]", Screen("Canvas/MissionsPanel/Details"));
    }

    [Fact]
    public void StartButtonsRefuseALockedMissionAndStartTheSelectedOne()
    {
        // Mission2 is saved as the selection although it is locked, so Start is tinted red and the
        // details show the lock.
        Save(("MissionName", "Mission2"));
        ToHangar();
        Assert.Contains("Start  [sprite StartButton, color (1.00, 0.00, 0.00, 1.00); button; pose StartButton]", Screen("Canvas/Tabs"));
        Assert.True(Find("Canvas/MissionsPanel/Details/LockImage").activeSelf);
        // Neither Start nor Play does anything: the missions panel stays open and no loading panel
        // shows.
        Do("click Canvas/Tabs/Start");
        Do("click Canvas/MissionsPanel/Details/Play");
        Assert.True(Find("Canvas/MissionsPanel").activeSelf);
        Assert.False(Find("LoadingCanvas/LoadingPanel").activeSelf);

        Do("click Canvas/MissionsPanel/Map/Tutorial");
        Assert.Contains("Start  [sprite StartButton; button; pose StartButton]", Screen("Canvas/Tabs"));
        // On the Missions tab the first Start tap only switches to the Hangar tab; the second,
        // inside AssertLoads, loads Level1nn for the Tutorial.
        Do("click Canvas/Tabs/Start");
        Assert.True(Find("Canvas/HangarPanel").activeSelf);
        AssertLoads("Canvas/Tabs/Start", "Level1nn");

        // After a restart, Mission1 picked and started the same way loads TpsLevel.
        ToHangar();
        Do("click Canvas/MissionsPanel/Map/Mission1");
        Do("click Canvas/Tabs/Start");
        AssertLoads("Canvas/Tabs/Start", "TpsLevel");

        // The details' play button starts it the same way.
        ToHangar();
        // Mission1 stayed saved as the selection, so after this restart Play starts it without a
        // new pick.
        AssertLoads("Canvas/MissionsPanel/Details/Play", "TpsLevel");
    }

    [Fact]
    public void ProfileAsksForANameOnceAndShowsTheSavedProgress()
    {
        // Weapon use times are floats, so Save stores them with SetFloat; the screens below expect
        // two completed missions, three badges from the three objectives, and Hellfire, used 40
        // against Vulcan's 25, as the favourite.
        Save(("Level", 3), ("Experience", 175), ("Money", 750), ("TotalKilled", 12), ("Mission.Tutorial", 2), ("Mission.Mission1", 2),
            ("Objective.Tutorial_UseFlare", 1), ("Objective.Mission1_KillTanks", 1), ("Objective.Mission1_TimeLimit", 1),
            ("WeaponUseTime.Hellfire", 40f), ("WeaponUseTime.Vulcan", 25f));
        // With no saved name the name panel opens at once, prefilled with Pilot and without
        // Cancel, so the first name cannot be skipped.
        ToHangar("");
        Assert.Contains("Input  [input \"Pilot\"]", Screen("Canvas/EditNamePanel"));
        Assert.False(Find("Canvas/EditNamePanel/Cancel").activeSelf);
        Do("type Canvas/EditNamePanel/Input Ace");
        Do("click Canvas/EditNamePanel/Accept");
        Assert.True(!Find("Canvas/EditNamePanel").activeSelf && PlayerPrefs.GetString("Name") == "Ace");
        Do("click Canvas/TopBar/Profile");
        Do("wait 1");
        // Assert.Equal on the whole TopBar fixes every child's order and indentation, not only its
        // text.
        Assert.Equal("TopBar\n  Profile  [sprite ProfileButton; button]\n    Name  [text \"Ace\"]\n    ExperienceBar  [sprite ExperienceFill, fill 0.50]\n    Level  [text \"3\"]\n  Money  [text \"750\"]\n  Settings  [sprite SettingsButton; button]\n", Screen("Canvas/TopBar"));
        var profile = Screen("Canvas/ProfilePanel");
        Assert.Contains("Name  [text \"Ace\"]\n  EditName  [sprite EditNameButton; button]\n  ExperienceBar  [sprite ExperienceFill, fill 0.50]\n  Level  [text \"Level 3\"]\n  Money  [text \"750\"]", profile);
        Assert.Contains("Kills\n    Caption  [text \"Kills\"]\n    Value  [text \"12\"]", profile);
        Assert.Contains("CompletedMissions\n    Caption  [text \"Missions completed\"]\n    Value  [text \"2\"]", profile);
        Assert.Contains("Badges\n    Caption  [text \"Badges\"]\n    Value  [text \"3\"]", profile);
        Assert.Contains("FavoriteWeaponImage  [sprite Hellfire]\n  FavoriteWeapon  [text \"Hellfire\"]", profile);

        // Cancel drops the typed name; Accept then saves it and updates the top bar.
        Do("click Canvas/ProfilePanel/EditName");
        Assert.Contains("Input  [input \"Ace\"]", Screen("Canvas/EditNamePanel"));
        Do("type Canvas/EditNamePanel/Input Bob");
        Do("click Canvas/EditNamePanel/Cancel");
        Assert.Contains("Name  [text \"Ace\"]", Screen("Canvas/ProfilePanel/Name"));
        Do("click Canvas/ProfilePanel/EditName");
        Do("type Canvas/EditNamePanel/Input Bob");
        Do("click Canvas/EditNamePanel/Accept");
        Assert.Contains("Name  [text \"Bob\"]", Screen("Canvas/TopBar/Profile/Name"));
        Assert.Equal("Bob", PlayerPrefs.GetString("Name"));
    }

    [Fact]
    public void ShareButtonsHandScreenshotsAndMessagesToTheShareSheet()
    {
        ToHangar();
        Do("click Canvas/TopBar/Profile");
        Do("click Canvas/ProfilePanel/ShareProfile");
        Do("wait 0.1");
        // The message and a 1920x1080 screenshot go to the share sheet, logged once, with an empty
        // subject.
        Assert.Single(EngineHost.Log, "Share: subject \"\", text \"Look at my drone pilot profile!\", image 1920x1080");

        Do("click Canvas/ProfilePanel/Screenshot");
        Do("wait 0.1");
        Assert.True(Find("Canvas/ProfilePanel/ScreenshotPanel").activeSelf);
        Do("click Canvas/ProfilePanel/ScreenshotPanel/Share");
        Assert.Single(EngineHost.Log, "Share: subject \"\", text \"Look at my drone!\", image 1920x1080");
        Do("click Canvas/ProfilePanel/Screenshot");
        Do("wait 0.1");
        // After sharing, tapping Screenshot again leaves the screenshot panel hidden.
        Assert.False(Find("Canvas/ProfilePanel/ScreenshotPanel").activeSelf);
    }

    [Fact]
    public void LeaderboardAndPageButtonsReachTheirServices()
    {
        ToHangar();
        Do("click Canvas/TopBar/Profile");
        foreach (var button in new[] { "Leaderboard", "Facebook", "Twitter", "Youtube" }) Do("click Canvas/ProfilePanel/" + button);
        // Assert.Equal compares the filtered lines in sequence, so each button must log once and
        // in this order.
        Assert.Equal(new[] { "Leaderboards: show", "OpenURL: https://www.facebook.com/", "OpenURL: https://twitter.com/", "OpenURL: https://www.youtube.com/" },
            EngineHost.Log.Where(line => line.StartsWith("Leaderboards") || line.StartsWith("OpenURL")));
    }

    [Fact]
    public void LanguageButtonSwitchesEveryTextAndTheChoiceIsKept()
    {
        ToHangar();
        Do("click Canvas/TopBar/Settings");
        Assert.Contains("Language  [sprite FlagEnglish; button]\n    Text  [text \"English\"]", Screen("Canvas/SettingsPanel"));
        // One tap switches English to Arabic across settings, tabs and mission details, and the
        // choice is saved as SavedLanguage.
        Do("click Canvas/SettingsPanel/Language");
        Assert.Contains("Title  [text \"الإعدادات\"]\n  Language  [sprite FlagArabic; button]\n    Text  [text \"العربية\"]", Screen("Canvas/SettingsPanel"));
        Assert.Contains("Text  [text \"المهام\"]", Screen("Canvas/Tabs/Missions"));
        Assert.Contains("Name  [text \"تدريب\"]", Screen("Canvas/MissionsPanel/Details/Name"));
        Assert.Equal("Arabic", PlayerPrefs.GetString("SavedLanguage"));
    }

    [Fact]
    public void ASecondRunShowsWhatTheFirstChanged()
    {
        ToHangar("");
        Do("type Canvas/EditNamePanel/Input Maverick");
        Do("click Canvas/EditNamePanel/Accept");
        Do("click Canvas/MissionsPanel/Map/Mission1");
        Do("click Canvas/TopBar/Settings");
        Do("click Canvas/SettingsPanel/Language");

        // Restart keeps the prefs file, so the name, language and Mission1 selection made before
        // must show after it, with no name prompt.
        Restart();
        Do("click Canvas/Start");
        Do("wait 0.5");
        Assert.Equal("HangarMenu", Do("scene"));
        Assert.False(Find("Canvas/EditNamePanel").activeSelf);
        Assert.Contains("Name  [text \"Maverick\"]", Screen("Canvas/TopBar/Profile/Name"));
        Assert.Contains("Text  [text \"المهام\"]", Screen("Canvas/Tabs/Missions"));
        Assert.True(Find("Canvas/MissionsPanel/Map/Mission1/Highlight").activeSelf);
        Assert.False(Find("Canvas/MissionsPanel/Map/Tutorial/Highlight").activeSelf);
        Do("click Canvas/TopBar/Settings");
        Assert.Contains("Language  [sprite FlagArabic; button]", Screen("Canvas/SettingsPanel"));
    }

    // DataContainer mended: the saved mission is found by its Name, which in the Unity project is not
    // its asset's file name.
    [Fact]
    public void TheSavedMissionIsFoundByItsNameNotItsAssetName()
    {
        Save(("FirstPlay", 0), ("Name", "Ace"), ("MissionName", "Mission1"));
        // Setup runs before the rename and LoadFirstScene after it, so the menus only ever see the
        // renamed asset.
        HostGame.Setup(PrefsFile);
        Resources.Load<MissionData>("Data/Missions/Mission1").name = "DesertStrikeMission";
        EngineHost.LoadFirstScene();
        Do("click Canvas/Start");
        Do("wait 0.5");
        // The saved "Mission1" still selects the mission after the rename, so the lookup cannot go
        // by the object name.
        Assert.True(Find("Canvas/MissionsPanel/Map/Mission1/Highlight").activeSelf);
        Assert.Contains("Name  [text \"Desert Strike\"]", Screen("Canvas/MissionsPanel/Details"));
    }

    [Fact]
    public void AnalyticManagerSurvivesAsOneAndForwardsOnlyOnceStartedAndWhileEnabled()
    {
        var analytics = AnalyticManager.Instance;
        analytics.SendEvent("Early", AnalyticPlatform.GameAnalytics); // dropped before its Start
        Do("wait 0.1");
        analytics.SendEvent("Play", AnalyticPlatform.GameAnalytics);
        analytics.DisableAnalytics();
        analytics.SendEvent("Hidden", AnalyticPlatform.GameAnalytics); // dropped while disabled
        analytics.EnableAnalytics();

        // On to the HangarMenu (past the first play), then the menu again, which brings a second copy.
        PlayerPrefs.SetInt("FirstPlay", 0);
        Do("click Canvas/Start");
        Do("wait 0.5");
        // Both must hold: the scene changed, and Instance is still the first manager.
        Assert.True(Do("scene") == "HangarMenu" && AnalyticManager.Instance == analytics);
        // Back at scene index 0, that scene's own copy must go, leaving exactly the first manager.
        MissionManager.Instance.LoadScene(0);
        Do("wait 0.5");
        Assert.Same(analytics, Object.FindObjectsOfType<AnalyticManager>().Single());
        analytics.SendEvent("Again", AnalyticPlatform.GameAnalytics);
        // Only the events sent while started and enabled reach the log, after a single initialize.
        Assert.Equal(new[] { "GameAnalytics: initialize", "GameAnalytics: event Play", "GameAnalytics: event Again" },
            EngineHost.Log.Where(line => line.StartsWith("GameAnalytics")));
    }

    // Saved values, as the game would have written them on earlier plays.
    private static void Save(params (string Key, object Value)[] values)
    {
        // Picks the setter by the value's runtime type: int, float, otherwise string; any other
        // type, such as a double, makes the cast throw InvalidCastException.
        foreach (var (key, value) in values)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
    }

    // A new start past the first play, with this name saved ("": none yet), and on to the HangarMenu.
    private void ToHangar(string name = "Ace")
    {
        Save(("FirstPlay", 0), ("Name", name));
        Restart();
        Do("click Canvas/Start");
        // The wait covers the end of frame at which the HangarMenu load takes effect.
        Do("wait 0.5");
    }

    // The loading panel shows at the tap, and at the frame's end the scene loads.
    private static void AssertLoads(string button, string scene)
    {
        Assert.Null(EngineHost.Click(button));
        Assert.True(Find("LoadingCanvas/LoadingPanel").activeSelf);
        // Frame ends the frame, applying the scene that SceneManager queued in pendingScene;
        // without it the scene would still be the old one.
        EngineHost.Frame();
        Assert.Equal(scene, Do("scene"));
    }
}
