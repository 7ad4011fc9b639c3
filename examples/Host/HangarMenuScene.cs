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
    private static GameObject _loadoutButtonPrefab;

    // The rows of the mission details' objective and badge lists, and the loadout lists' buttons.
    public static void RegisterPrefabs()
    {
        _objectivePrefab = EngineHost.CreatePrefab("Objective");
        _objectivePrefab.AddComponent<Image>();
        Image(_objectivePrefab, "Check");
        Localized(_objectivePrefab, "Text");

        _badgePrefab = EngineHost.CreatePrefab("Badge");
        _badgePrefab.AddComponent<Image>();

        // A loadout list's button: background, the loadout's image, name and type, tick and lock.
        _loadoutButtonPrefab = EngineHost.CreatePrefab("Loadout");
        var background = Add<Image>(_loadoutButtonPrefab);
        Add<Button>(_loadoutButtonPrefab);
        Add<LoadoutButton>(_loadoutButtonPrefab,
            "_backgroundImage", background,
            "_image", Image(_loadoutButtonPrefab, "Image"),
            "_textPro", Label(_loadoutButtonPrefab, "Name"),
            "_titleText", Localized(_loadoutButtonPrefab, "Type"),
            "_tickImage", Image(_loadoutButtonPrefab, "Tick", "Tick"),
            "_lockImage", Image(_loadoutButtonPrefab, "Lock", "Lock"),
            "_selectedHighlightBG", Sprite("LoadoutSelectedHighlight"),
            "_HighlightBG", Sprite("LoadoutHighlight"),
            "_selectedBG", Sprite("LoadoutSelected"),
            "_BG", Sprite("LoadoutBackground"));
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

    // The hangar tab: the main panel with the saved drone and its weapon slots (each opens its list),
    // the loadout panel with the four lists and what follows the displayed loadout, and the purchase
    // and upgrade panels over them. The loadout panel comes first: HangarPanel takes the first
    // LoadoutImage in its children as the loadout panel's image (the slots' images are LoadoutImages too).
    private static TabbedPanel Hangar(GameObject canvas)
    {
        var panel = UI("HangarPanel", canvas);
        var loadoutPanel = Inactive(Image(panel, "LoadoutPanel", "LoadoutBackground").gameObject);
        var mainPanel = UI("MainPanel", panel);
        var upgradePanel = UpgradePanel(panel);
        var purchasePanel = PurchasePanel(panel);

        Add<CloseLoadoutButton>(Button(UI("Header", loadoutPanel), "Close"));
        var drones = LoadoutList<DroneList>(loadoutPanel, "DroneList");
        var cannons = LoadoutList<CannonList>(loadoutPanel, "CannonList");
        var missiles = LoadoutList<MissileList>(loadoutPanel, "MissileList");
        var bombs = LoadoutList<BombList>(loadoutPanel, "BombList");
        Add<LoadoutTitleText>(Localized(loadoutPanel, "Name", bold: true).gameObject);
        Add<UnifiedLoadoutTypeImage>(Image(loadoutPanel, "TypeIcon").gameObject);
        Add<UnifiedLoadoutTypeText>(Localized(loadoutPanel, "Type").gameObject);
        Add<LoadoutDescriptionText>(Localized(loadoutPanel, "Description").gameObject);
        Add<RoundTypeImage>(Image(loadoutPanel, "RoundIcon").gameObject);
        Add<RoundTypeText>(Localized(loadoutPanel, "Round").gameObject);
        Add<UnifiedLoadoutImage>(Image(loadoutPanel, "Image").gameObject, "_large", true);
        var price = Image(loadoutPanel, "Price", "Coin").gameObject;
        Label(price, "Text");
        Add<LoadoutPriceText>(price);
        // The bar "prefab" is a hidden template in the scene, as its upgrade button points at the
        // scene's upgrade panel.
        var bars = UI("Bars", loadoutPanel);
        Add<LoadoutBars>(bars, "_barPrefab", Inactive(LoadoutBar(bars, upgradePanel)));
        var choose = Button(loadoutPanel, "Choose", (MultiLanguageText)null);
        Add<ChooseLoadoutButton>(choose,
            "_purchasePanel", purchasePanel,
            "_purchaseText", Words("Buy", "Buy", "شراء"),
            "_selectText", Words("Equip", "Equip", "تجهيز"),
            "_equipSound", Sound(UI("EquipSound", choose), "Equip"),
            "_buttonSound", Sound(UI("ButtonSound", choose), "ButtonClick"));
        Add<LoadoutPanel>(loadoutPanel);

        // The saved drone (a tap opens the drone list) and its slots: one to three by its MaxWeapons.
        // The add-slot button, shown below three, opens the drone list too, where the slots are
        // upgraded or a drone with more is bought.
        var droneImage = Image(mainPanel, "Drone").gameObject;
        Loaded<DroneImage>(droneImage, "DisplayType", DisplayType.Selected, "_large", true);
        Loaded<DroneText>(Label(droneImage, "Name", bold: true).gameObject, "DisplayType", DisplayType.Selected);
        Add<LoadoutListButton>(droneImage, "_loadoutType", LoadoutListType.Drone);
        var slots = UI("Slots", mainPanel);
        var cannon = Slot<CannonImage, CannonText, CannonTypeText>(slots, "Cannon", LoadoutListType.Cannon);
        var missile = Slot<MissileImage, MissileText, MissileTypeText>(slots, "Missile", LoadoutListType.Missile);
        var bomb = Slot<BombImage, BombText, BombTypeText>(slots, "Bomb", LoadoutListType.Bomb);
        var addSlot = Button(slots, "AddSlot", Words("AddSlot", "Add slot", "أضف فتحة"));
        Add<LoadoutListButton>(addSlot, "_loadoutType", LoadoutListType.Drone);
        Add<WeaponConstrainer>(slots, "_cannon", cannon, "_missile", missile, "_bomb", bomb, "_purchaseButton", addSlot.transform);

        return Add<HangarPanel>(panel,
            "_mainPanel", mainPanel.transform,
            "_loadoutPanel", loadoutPanel.GetComponent<LoadoutPanel>(),
            "_cannonList", cannons,
            "_missileList", missiles,
            "_bombList", bombs,
            "_droneList", drones);
    }

    // A graphic that shows the save at once (UILoader loads it) and then follows its events.
    private static T Loaded<T>(GameObject go, params object[] fields) where T : Component
    {
        var graphic = Add<T>(go, fields);
        Add<UILoader>(go);
        return graphic;
    }

    // A weapon slot of the main panel: the equipped weapon's image, name and type; tapping it opens its list.
    private static Transform Slot<TImage, TText, TType>(GameObject slots, string name, LoadoutListType type)
        where TImage : LoadoutImage where TText : LoadoutText where TType : LoadoutTypeText
    {
        var slot = Button(slots, name, "Slot");
        Loaded<TImage>(Image(slot, "Image").gameObject, "DisplayType", DisplayType.Selected);
        Loaded<TText>(Label(slot, "Name").gameObject, "DisplayType", DisplayType.Selected);
        Loaded<TType>(Localized(slot, "Type").gameObject, "DisplayType", DisplayType.Selected);
        Add<LoadoutListButton>(slot, "_loadoutType", type);
        return slot.transform;
    }

    // A list: its buttons (one per loadout, by price) in a scrolled content, and the arrows that step
    // through them (a tap) or scroll the view (held).
    private static T LoadoutList<T>(GameObject loadoutPanel, string name) where T : LoadoutList
    {
        var list = Inactive(UI(name, loadoutPanel));
        var scroll = Add<ScrollRect>(UI("Scroll", list));
        var content = UI("Content", scroll.gameObject);
        scroll.content = content.GetComponent<RectTransform>();
        var snap = Add<ScrollSnap>(list);
        foreach (var direction in new[] { Direction.Left, Direction.Right })
        {
            var arrow = Button(list, direction.ToString(), "Arrow" + direction);
            Add<LoadoutArrowButton>(arrow, "_direction", direction, "_scrollSnap", snap);
            Add<ArrowButton>(arrow, "_direction", direction, "_scrollRect", scroll);
        }
        return Add<T>(list, "_buttonPrefab", _loadoutButtonPrefab, "_content", content.transform);
    }

    // One upgradable of the displayed loadout: its icon, name, level bar (its back's width scales
    // with the upgradable's range) and the upgrade button.
    private static GameObject LoadoutBar(GameObject bars, UpgradePurchasePanel upgradePanel)
    {
        var bar = UI("Bar", bars);
        var icon = Image(bar, "Icon");
        var name = Localized(bar, "Name");
        var back = Image(bar, "Back", "BarBack");
        back.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 24f);
        var upgrade = Add<UpgradeButton>(Button(bar, "Upgrade"), "_upgradePurchasePanel", upgradePanel);
        Add<LoadoutBar>(bar, "Icon", icon, "NameText", name, "FillBar", Bar(back.gameObject, "Fill", "BarFill"), "FillBarBack", back, "UpgradeButton", upgrade);
        return bar;
    }

    // The loadout bought with the choose button: PurchasePanel finds its parts by order (background,
    // coin and loadout images; name and price texts; cancel and accept buttons).
    private static PurchasePanel PurchasePanel(GameObject hangar)
    {
        var panel = Inactive(Image(hangar, "PurchasePanel", "PurchaseBackground").gameObject);
        Label(panel, "Name", bold: true);
        Label(Image(panel, "Price", "Coin").gameObject, "Text");
        Image(panel, "LoadoutImage");
        Button(panel, "Cancel", Words("Cancel", "Cancel", "إلغاء"));
        Button(panel, "Accept", Words("Buy", "Buy", "شراء"));
        return Add<PurchasePanel>(panel,
            "_purchaseSound", Sound(UI("PurchaseSound", panel), "Purchase", 1f),
            "_insufficientFundsPanel", InsufficientFunds(panel));
    }

    // An upgrade of one upgradable: now and next values and bars, the price, then the animation.
    private static UpgradePurchasePanel UpgradePanel(GameObject hangar)
    {
        var panel = Inactive(Image(hangar, "UpgradePanel", "PurchaseBackground").gameObject);
        var fields = new object[]
        {
            "_upgradableImage", Image(panel, "Icon"),
            "_upgradableNameText", Localized(panel, "Upgradable", bold: true),
            "_loadoutImage", Image(panel, "LoadoutImage"),
            "_nameText", Label(panel, "Name"),
            "_prevText", Label(panel, "Now"),
            "_prevBar", Bar(panel, "NowBar", "BarFill"),
            "_nextText", Label(panel, "Next"),
            "_nextBar", Bar(panel, "NextBar", "BarNext"),
            "_priceText", Label(Image(panel, "Price", "Coin").gameObject, "Text"),
        };
        // Cancel first, accept second: the panel takes its buttons by order.
        Button(panel, "Cancel", Words("Cancel", "Cancel", "إلغاء"));
        Button(panel, "Accept", Words("Upgrade", "Upgrade", "طوّر"));
        var background = Inactive(Image(panel, "AnimationBackground", "UpgradeAnimationBackground").gameObject);
        var animation = Inactive(UI("Animation", panel));
        var upgradePanel = Add<UpgradePurchasePanel>(panel, fields);
        Set(upgradePanel,
            "_insufficientFundsPanel", InsufficientFunds(panel),
            "_upgradeAnimationBackground", background.transform,
            "_upgradeAnimationPanel", animation.transform,
            "_upgradableAnimationImage", Image(animation, "Icon"),
            "_upgradableAnimationNameText", Localized(animation, "Upgradable", bold: true),
            "_animationPrevText", Label(animation, "Now"),
            "_animationNextText", Label(animation, "Next"),
            "_nextAnimationBar", Bar(animation, "NextBar", "BarNext"),
            "_whiteAnimationBar", Bar(animation, "WhiteBar", "BarWhite"),
            "_prevAnimationBar", Bar(animation, "NowBar", "BarFill"),
            "_purchaseSound", Sound(UI("PurchaseSound", panel), "Purchase", 1f),
            "_screwSound", Sound(UI("ScrewSound", panel), "Screw"),
            "_hammerSound", Sound(UI("HammerSound", panel), "Hammer"));
        return upgradePanel;
    }

    private static Transform InsufficientFunds(GameObject panel)
    {
        var funds = Inactive(Image(panel, "InsufficientFunds", "InsufficientFundsBackground").gameObject);
        Localized(funds, "Text", Words("InsufficientFunds", "Not enough money", "لا يكفي المال"));
        Add<ClosePanelButton>(Button(funds, "Close"), "_panel", funds.transform);
        return funds.transform;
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
