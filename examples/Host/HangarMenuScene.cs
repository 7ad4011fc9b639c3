using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The HangarMenu scene: the managers, the Player, and the Canvas with the tab bar, the missions map
// and details, the hangar, profile and settings panels, the name panel and the loading canvas.
public static class HangarMenuScene
{
    private static GameObject _objectivePrefab;
    private static GameObject _badgePrefab;

    // The rows of the mission details' objective and badge lists.
    public static void RegisterPrefabs()
    {
        _objectivePrefab = EngineHost.CreatePrefab("Objective");
        _objectivePrefab.AddComponent<Image>();
        Image(_objectivePrefab, "Check");
        Localized(_objectivePrefab, "Text");

        _badgePrefab = EngineHost.CreatePrefab("Badge");
        _badgePrefab.AddComponent<Image>();
    }

    public static void Build()
    {
        Add<DataContainer>(Make("DataContainer"));
        Add<MissionManager>(Make("MissionManager"));
        Add<LoadoutManager>(Make("LoadoutManager"));
        Add<UpgradeManager>(Make("UpgradeManager"));
        Add<LanguageManager>(Make("LanguageManager"));
        Add<HangarManager>(Make("HangarManager"));
        Add<SaveManager>(Make("SaveManager"));
        Add<ScreenshotManager>(Make("ScreenshotManager"));
        var pauseManager = Add<PauseManager>(Make("PauseManager"));
        Add<SocialManager>(Make("SocialManager"),
            "_facebookUrl", "https://www.facebook.com/",
            "_twitterUrl", "https://twitter.com/",
            "_youtubeUrl", "https://www.youtube.com/");

        // Player adds Level, Experience, Money, Name, KillCount and WeaponUseRate (RequireComponent);
        // the Loader comes last and loads them all from the save.
        var player = Make("Player");
        Add<Player>(player);
        Add<Loader>(player);

        var canvas = UI("Canvas", null);
        var editNamePanel = NamePanel(canvas);
        TopBar(canvas, editNamePanel);
        var missionsPanel = Missions(canvas);
        var hangarPanel = Hangar(canvas);
        var profilePanel = Profile(canvas, editNamePanel, out var screenshotPanel);
        var settingsPanel = Settings(canvas);
        Set(pauseManager, "_screenshotPanel", screenshotPanel);
        Tabs(canvas, missionsPanel, hangarPanel, profilePanel, settingsPanel);
        // Drawn over the rest.
        editNamePanel.transform.SetAsLastSibling();

        MainMenuScene.LoadingCanvas();
    }

    // Always on top: the profile button with the player's name, level and experience, the money and
    // the settings button.
    private static void TopBar(GameObject canvas, EditNamePanel editNamePanel)
    {
        var bar = UI("TopBar", canvas);
        var profile = Button(bar, "Profile", "ProfileButton");
        Add<SecondaryTabButton>(profile, "_secondaryTabType", SecondaryTabType.Profile);
        Add<PlayerNameText>(Label(profile, "Name").gameObject, "_editNamePanel", editNamePanel);
        var experience = Add<ExperienceBar>(Bar(profile, "ExperienceBar", "ExperienceFill").gameObject);
        Add<LevelText>(Label(profile, "Level").gameObject, "ExperienceBar", experience, "ScaleCurve", Pulse(), "_hasText", false);
        Add<MoneyText>(Label(bar, "Money").gameObject);
        var settings = Button(bar, "Settings", "SettingsButton");
        Add<SecondaryTabButton>(settings, "_secondaryTabType", SecondaryTabType.Settings);
    }

    // The tab bar: Missions and Hangar switch the two main panels, Start moves on from Missions to
    // the Hangar and from the Hangar starts the selected mission.
    private static void Tabs(GameObject canvas, TabbedPanel missions, TabbedPanel hangar, TabbedPanel profile, TabbedPanel settings)
    {
        var tabs = UI("Tabs", canvas);
        var manager = Add<TabManager>(tabs);
        var missionsButton = Tab(tabs, "Missions", TabType.Missions, Words("MissionsTab", "Missions", "المهام"));
        var hangarButton = Tab(tabs, "Hangar", TabType.Hangar, Words("HangarTab", "Hangar", "الحظيرة"));

        var next = Words("Next", "Next", "التالي");
        var start = UI("Start", tabs);
        start.AddComponent<Image>().sprite = Sprite("StartButton");
        Add<Button>(start);
        Add<Animator>(start);
        var text = Localized(start, "Text", next, bold: true).gameObject;
        Add<StartMissionText>(text, "_next", next, "_startMission", Words("StartMission", "Start Mission", "ابدأ المهمة"));
        Add<StartPanelButton>(start,
            "_normalTabSound", Sound(UI("TabSound", start), "TabClick"),
            "_startMissionSound", Sound(UI("StartSound", start), "StartMission", 1.5f));

        Set(manager,
            "_missionsPanel", missions,
            "_hangarPanel", hangar,
            "_missionsButton", missionsButton,
            "_hangarButton", hangarButton,
            "_profilePanel", profile,
            "_settingsPanel", settings);
    }

    private static TabButton Tab(GameObject tabs, string name, TabType type, MultiLanguageText caption)
    {
        var go = Button(tabs, name, caption, "TabInactive");
        Add<Animator>(go);
        return Add<TabButton>(go, "_tabType", type, "_inactiveSprite", Sprite("TabInactive"), "_activeSprite", Sprite("TabActive"));
    }

    // The map of the mission list's missions, joined by roads, and the selected mission's details.
    private static TabbedPanel Missions(GameObject canvas)
    {
        var panel = UI("MissionsPanel", canvas);
        var missionsPanel = Add<MissionsPanel>(panel);
        var map = UI("Map", panel);
        var missions = Resources.LoadAll<MissionList>("Data/")[0].Missions;
        MissionButton previous = null;
        foreach (var mission in missions)
        {
            if (previous) previous._nextRoadImage = Image(map, "RoadTo" + mission.Name, "Road");
            var button = UI(mission.Name, map);
            Add<Button>(button);
            Inactive(Add<Animator>(Image(button, "Highlight", "MissionHighlight").gameObject).gameObject);
            Image(button, "Icon");
            previous = Add<MissionButton>(button, "MissionData", mission);
        }

        var details = UI("Details", panel);
        details.AddComponent<Image>();
        Add<MissionDetailsPanel>(details,
            "Name", Localized(details, "Name", bold: true),
            "Briefing", Localized(details, "Briefing"),
            "Difficulty", Localized(details, "Difficulty"),
            "TypeImage", Image(details, "TypeImage"),
            "LockImage", Image(details, "LockImage", "Lock"),
            "_objectiveListContent", UI("Objectives", details).transform,
            "_objectivePrefab", _objectivePrefab,
            "_badgeListContent", UI("Badges", details).transform,
            "_badgePrefab", _badgePrefab,
            "_completedObjective", Sprite("ObjectiveCompleted"),
            "_inCompleteObjective", Sprite("ObjectiveIncomplete"),
            "_completedMissionBackground", Sprite("MissionCompletedBackground"),
            "_inCompleteMissionBackground", Sprite("MissionIncompleteBackground"),
            "_completedObjectiveBackground", Sprite("ObjectiveCompletedBackground"),
            "_inCompleteObjectiveBackground", Sprite("ObjectiveIncompleteBackground"));
        Add<StartMissionButton>(Button(details, "Play", Words("Play", "Play", "العب")));
        return missionsPanel;
    }

    // The hangar tab. Its main panel, list buttons, loadout panel and lists are the hangar's own
    // part of the scene (built with the loadout jobs); here only what HangarPanel needs to open and
    // close: the main panel, the loadout panel and the three lists, hidden.
    private static TabbedPanel Hangar(GameObject canvas)
    {
        var panel = UI("HangarPanel", canvas);
        var mainPanel = UI("MainPanel", panel);
        var loadoutPanel = Add<LoadoutPanel>(Inactive(UI("LoadoutPanel", panel)));
        return Add<HangarPanel>(panel,
            "_mainPanel", mainPanel.transform,
            "_loadoutPanel", loadoutPanel,
            "_cannonList", Add<CannonList>(Inactive(UI("CannonList", loadoutPanel.gameObject))),
            "_missileList", Add<MissileList>(Inactive(UI("MissileList", loadoutPanel.gameObject))),
            "_bombList", Add<BombList>(Inactive(UI("BombList", loadoutPanel.gameObject))));
    }

    private static TabbedPanel Profile(GameObject canvas, EditNamePanel editNamePanel, out GameObject screenshotPanel)
    {
        var panel = Inactive(Image(canvas, "ProfilePanel", "ProfileBackground").gameObject);
        var profilePanel = Add<ProfilePanel>(panel);
        Add<PlayerNameText>(Label(panel, "Name", bold: true).gameObject, "_editNamePanel", editNamePanel);
        Add<EditNameButton>(Button(panel, "EditName"), "_editNamePanel", editNamePanel);
        var experience = Add<ExperienceBar>(Bar(panel, "ExperienceBar", "ExperienceFill").gameObject);
        Add<LevelText>(Label(panel, "Level").gameObject, "ExperienceBar", experience, "ScaleCurve", Pulse(), "_hasText", true);
        Add<MoneyText>(Label(panel, "Money").gameObject);
        Add<KillText>(Stat(panel, "Kills", Words("KillsCaption", "Kills", "القتلى")));
        Add<CompletedMissionText>(Stat(panel, "CompletedMissions", Words("CompletedMissionsCaption", "Missions completed", "المهام المنجزة")));
        Add<BadgeText>(Stat(panel, "Badges", Words("BadgesCaption", "Badges", "الأوسمة")));
        Localized(panel, "FavoriteWeaponCaption", Words("FavoriteWeaponCaption", "Favorite weapon", "السلاح المفضل"));
        Add<FavoriteWeaponImage>(Image(panel, "FavoriteWeaponImage").gameObject);
        Add<FavoriteWeaponProfileText>(Label(panel, "FavoriteWeapon").gameObject);

        Add<ShareProfileButton>(Button(panel, "ShareProfile", Words("ShareProfileCaption", "Share", "شارك")),
            "_shareProfileMessage", Words("ShareProfileMessage", "Look at my drone pilot profile!", "انظر إلى ملفي كطيار درون!"));
        Add<ScreenshotButton>(Button(panel, "Screenshot"));
        screenshotPanel = Inactive(Image(panel, "ScreenshotPanel", "ScreenshotFrame").gameObject);
        Add<ShareScreenshotButton>(Button(screenshotPanel, "Share", Words("ShareScreenshotCaption", "Share", "شارك")),
            "_shareScreenshotMessage", Words("ShareScreenshotMessage", "Look at my drone!", "انظر إلى طائرتي!"));
        Add<ClosePanelButton>(Button(screenshotPanel, "Close"), "_panel", screenshotPanel.transform);

        Add<LeaderboardButton>(Button(panel, "Leaderboard"));
        Add<FacebookPageButton>(Button(panel, "Facebook"));
        Add<TwitterPageButton>(Button(panel, "Twitter"));
        Add<YoutubePageButton>(Button(panel, "Youtube"));
        Add<ClosePanelButton>(Button(panel, "Close"), "_panel", panel.transform);
        return profilePanel;
    }

    // A number with its caption: the number object carries the script's text.
    private static GameObject Stat(GameObject panel, string name, MultiLanguageText caption)
    {
        var stat = UI(name, panel);
        Localized(stat, "Caption", caption);
        return Label(stat, "Value").gameObject;
    }

    private static TabbedPanel Settings(GameObject canvas)
    {
        var panel = Inactive(Image(canvas, "SettingsPanel", "SettingsBackground").gameObject);
        var settingsPanel = Add<SettingsPanel>(panel);
        Localized(panel, "Title", Words("SettingsTitle", "Settings", "الإعدادات"), bold: true);

        // The button's own image shows the language's icon, its text the language's name.
        var language = Button(panel, "Language");
        Localized(language, "Text");
        Add<LanguageButton>(language, "_languageName", Words("LanguageName"));
        Add<UILoader>(language);

        var credits = Inactive(Image(canvas, "CreditsPanel", "CreditsBackground").gameObject);
        Localized(credits, "Text", Words("Credits", "A drone game", "لعبة طائرة درون"));
        Add<ClosePanelButton>(Button(credits, "Close"), "_panel", credits.transform);
        Add<OpenPanelButton>(Button(panel, "Credits", Words("CreditsCaption", "Credits", "الشكر")), "_panel", credits.transform);

        Add<ClosePanelButton>(Button(panel, "Close"), "_panel", panel.transform);
        return settingsPanel;
    }

    // The name panel: first Button cancels, the second accepts (EditNamePanel reads them in order).
    private static EditNamePanel NamePanel(GameObject canvas)
    {
        var panel = Inactive(Image(canvas, "EditNamePanel", "NamePanelBackground").gameObject);
        Localized(panel, "Title", Words("EnterName", "Enter your name", "أدخل اسمك"), bold: true);
        var input = Add<TMP_InputField>(UI("Input", panel));
        input.textComponent = Label(input.gameObject, "Text", "Pilot");
        Button(panel, "Cancel", Words("Cancel", "Cancel", "إلغاء"));
        Button(panel, "Accept", Words("Accept", "OK", "موافق"));
        return Add<EditNamePanel>(panel);
    }

    // The level number's pulse on a level up: up by a third and back.
    private static AnimationCurve Pulse() => new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 1.3f), new Keyframe(1f, 1f));
}
