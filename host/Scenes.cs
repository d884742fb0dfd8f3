/*
 * Builds each scene's objects in code and registers one builder per scene name that the scripts
 * load. A builder creates GameObjects through Make, attaches the game's components and fills the
 * fields those scripts read. Popups, pages and track objects start inactive, for the scripts to
 * show. Player.Load runs a builder while waking is held back and wakes the objects only
 * afterwards, so every field set here is in place before any Awake or OnEnable runs. Sprites are
 * blank textures whose only content is their size.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code under the names the scripts load: the objects that the
/// scripts' fields and look-ups use, with their inspector values. Art is blank.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program.Start loads this scene first, and its builder makes the objects that stay across
    /// scene loads.
    /// </summary>
    public const string First = "0_Start";

    public static void Register(string settingsUrl)
    {
        // The settings path is captured here and reaches the builder only when the scene loads.
        Player.Register(First, () => Start(settingsUrl));
        Player.Register("0_MenuScene", Menu);
        Player.Register("0_LevelSelection", LevelSelection);
        Player.Register("0_CarSelection", CarSelection);
        // Both race scenes share one builder; the flag picks single-player tracks or multiplayer
        // tracks with AI cars.
        Player.Register("0_SinglePlayerIngame", () => Race(false));
        Player.Register("0_MultiplayerIngame", () => Race(true));
        Player.Register("0_LevelComplete", LevelComplete);
        Player.Register("0_LevelFail", LevelFail);
    }

    /// <summary>
    /// The parent is set before the active flag, so a child of an inactive object is hidden along
    /// with it. During a build, SetActive and AddComponent wake nothing.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root.
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The component is added after the object's active state is set. During a build it is not
    /// woken either way.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Gives back the GameObject holding the Text, for fields typed as GameObject.
    /// </summary>
    static GameObject Label(string name, GameObject parent) => Make<Text>(name, parent).gameObject;

    /// <summary>
    /// Each name becomes a plain active object with no component. Click calls methods on
    /// components, not on these objects.
    /// </summary>
    static GameObject[] Buttons(GameObject parent, params string[] names) => names.Select(n => Make(n, parent)).ToArray();

    /// <summary>
    /// The sprite covers the whole blank texture, so Look prints it as width x height, for example
    /// 700x300.
    /// </summary>
    static Sprite Blank(int width, int height) => Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), Vector2.zero);

    static void Start(string settingsUrl)
    {
        GameObject logo = Make<Image>("CompanyLogo").gameObject;
        logo.AddComponent<RectTransform>();

        // The configs object is the root of every popup below, and it gets a DontDestroyOnLoad
        // component.
        VelmeTorConfigs configs = Make<VelmeTorConfigs>("VelmeTorConfigs");
        configs.gameObject.AddComponent<DontDestroyOnLoad>();
        GameObject root = configs.gameObject;
        // The settings path from the command line becomes the configs' XML link.
        configs.XMLLink = settingsUrl;
        configs.NextSceneToLoad = "0_MenuScene";
        configs.LoadNextSceneInDelay = 2;
        configs.WelcomeBonus = 500;
        configs.LF_Delay = 1;
        // The popup frequencies until the settings are read; each is the divisor of a visit count.
        (configs.levelsPopup, configs.upgradePopup, configs.discountPopup) = (3, 3, 4);
        configs.UnityID = "unity-game";
        configs.AdmobRewardAppId = "admob-rewarded";
        configs.admobID = "admob-interstitial";
        configs.CompanyLogo = logo;
        configs.VelmetorGamesLogo = Blank(700, 300);
        configs.FenroTorLogo = Blank(700, 400);

        // The exit page starts inactive, holding its ad image and its Yes and No buttons.
        configs.exitPopUp = Make<ExitPage>("ExitPage", root, false).gameObject;
        configs.ExitAdImage = Make<Image>("ExitAdImage", configs.exitPopUp);
        Buttons(configs.exitPopUp, "YesBtn", "NoBtn");
        // MenuAdIage keeps its field name as it stands, and the image sits inside the menu ad
        // popup.
        configs.MenuAdPopup = Make("MenuAdPopup", root, false);
        configs.MenuAdIage = Make<Image>("MenuAdImage", configs.MenuAdPopup);
        Buttons(configs.MenuAdPopup, "CloseBtn");

        // Each unlock popup starts inactive with an inactive CloseBtn child. configs holds the
        // popup's GameObject, not its component.
        UnlockLevelsPopup levels = Make<UnlockLevelsPopup>("UnlockAllLevelsPopup", root, false);
        levels.closeBtn = Make("CloseBtn", levels.gameObject, false);
        configs.UnlockAllLevelsPopup = levels.gameObject;
        UnlockUpgradesPopup upgrades = Make<UnlockUpgradesPopup>("UnlockAllCarsPopup", root, false);
        upgrades.closeBtn = Make("CloseBtn", upgrades.gameObject, false);
        configs.UnlockAllUpgradesPopup = upgrades.gameObject;
        DiscountPopup discount = Make<DiscountPopup>("DiscountPopup", root, false);
        discount.closeBtn = Make("CloseBtn", discount.gameObject, false);
        configs.DiscountPopup = discount.gameObject;

        RewardPopup rewards = Make<RewardPopup>("RewardsPopup", root, false);
        rewards.FbLikeText = Label("FbLikeText", rewards.gameObject);
        rewards.SubscribeText = Label("SubscribeText", rewards.gameObject);
        rewards.instagramText = Label("InstagramText", rewards.gameObject);
        // There are three amounts, as many as the three social labels above.
        rewards.SocialAmounts = new[] { 100, 200, 300 };
        // Four bottom buttons, in this order.
        rewards.AllBottomBtns = Buttons(rewards.gameObject, "FbLikeBtn", "SubscribeBtn", "InstagramBtn", "UnlockAllBtn");
        rewards.MoreGamesImg1 = Make<Image>("MoreGames1", rewards.gameObject);
        rewards.MoreGamesImg2 = Make<Image>("MoreGames2", rewards.gameObject);
        rewards.MoreGamesImg3 = Make<Image>("MoreGames3", rewards.gameObject);
        rewards.MoreGamesImg4 = Make<Image>("MoreGames4", rewards.gameObject);
        configs.RewardsPopup = rewards.gameObject;
        configs.MoreGamesPopup = Make<VelmetorMoreGames>("MoreGamesPopup", root, false).gameObject;
        RatePopup rate = Make<RatePopup>("RatePopup", root, false);
        rate.RateDescriptionText = Label("RateDescription", rate.gameObject);
        configs.RatePopup = rate.gameObject;
        SharePopup share = Make<SharePopup>("SharePopup", root, false);
        share.ShareDescriptionText = Label("ShareDescription", share.gameObject);
        configs.SharePopup = share.gameObject;
        WelcomeBonus welcome = Make<WelcomeBonus>("WelcomeBonusPopup", root, false);
        welcome.description = Make<Text>("Description", welcome.gameObject);
        configs.welcomeBonusPopup = welcome.gameObject;

        // The store and Facebook objects are active roots of their own, each with a
        // DontDestroyOnLoad component.
        IAPManager store = Make<IAPManager>("IAPManager");
        store.gameObject.AddComponent<DontDestroyOnLoad>();
        store.DISCOUNT_PRODUCT = "discountoffer";

        FacebookManager facebook = Make<FacebookManager>("FacebookManager");
        facebook.gameObject.AddComponent<DontDestroyOnLoad>();
        facebook.FbShareLink = "https://example.com/car-racing";
        facebook.FbShareImage = "https://example.com/car-racing/icon.png";
    }

    static void Menu()
    {
        MenuHandler menu = Make<MenuHandler>("MenuHandler");
        // The menu page starts active, and its four buttons are its scaling objects.
        menu.MenuPage = Make("MenuPage", menu.gameObject);
        menu.scalingObjs = Buttons(menu.MenuPage, "SinglePlayerBtn", "MultiPlayerBtn", "SettingsBtn", "RateUsBtn");
        // The delay is set in seconds, matching how this host counts time.
        menu.tweenDelay = 0.1f;
        // The settings page is an inactive child of the menu handler, with three scaling buttons.
        SettingsHandler settings = Make<SettingsHandler>("SettingPage", menu.gameObject, false);
        settings.scalingObjs = Buttons(settings.gameObject, "SoundBtn", "PromoCodeBtn", "BackBtn");
        menu.SettingPage = settings.gameObject;
        // The PopupButtons object carries PopupPrefabs and five child buttons.
        Buttons(Make<PopupPrefabs>("PopupButtons").gameObject, "ShareBtn", "RewardsBtn", "WatchVideoBtn", "MoreGamesBtn", "PromoBtn");
        Make<ShareApp>("ShareApp");
    }

    static void LevelSelection()
    {
        LevelSelectionHandler handler = Make<LevelSelectionHandler>("LevelSelection");
        GameObject root = handler.gameObject;
        // TotalLevelNo matches the fifteen level objects built below.
        handler.TotalLevelNo = 15;
        handler.singlePlayerObj = Make("SinglePlayer", root, false);
        // Level1 to Level15 each get a Lock child, so LockImages[i] is the lock of levelsObj[i].
        handler.levelsObj = Enumerable.Range(1, 15).Select(i => Make("Level" + i, handler.singlePlayerObj)).ToArray();
        handler.LockImages = handler.levelsObj.Select(l => Make("Lock", l)).ToArray();
        // The single-player and multiplayer roots both start inactive, with the three difficulty
        // objects under the multiplayer root.
        handler.multiPlayerObj = Make("MultiPlayer", root, false);
        handler.easyMode = Make("EasyMode", handler.multiPlayerObj);
        handler.mediumMode = Make("MediumMode", handler.multiPlayerObj);
        handler.HardMode = Make("HardMode", handler.multiPlayerObj);
        handler.backBtn = Make("BackBtn", root);
        handler.unlockAllLevelsBtn = Make("UnlockAllLevelsBtn", root);
        handler.totalCoinsText = Make<Text>("TotalCoins", root);
        // The loading page and the not-enough-coins popup start hidden.
        handler.loadingPage = Make("LoadingPage", root, false);
        handler.noEnoughCoins = Make("NotEnoughCoinsPopup", root, false);
    }

    static void CarSelection()
    {
        CarSelectionHandler handler = Make<CarSelectionHandler>("CarSelection");
        GameObject root = handler.gameObject;
        // One car is made per VehicleUnlockedRef entry, each a root tagged Player. Only Car0
        // starts active, so FindWithTag("Player") finds it.
        handler.carArray = Enumerable.Range(0, GameEnums.VehicleUnlockedRef.Length).Select(i => Make("Car" + i, null, i == 0, "Player")).ToArray();
        foreach (GameObject car in handler.carArray) car.transform.position = new Vector3(0, 0.6f, 0);
        // Ten prices, with the first car free.
        handler.carCostAry = new[] { 0, 1000, 1500, 2000, 2500, 3000, 4000, 5000, 6000, 8000 };
        handler.totalCoinsText = Make<Text>("TotalCoins", root);
        handler.carCostText = Make<Text>("CarCost", root);
        handler.nextBtn = Make("NextBtn", root);
        // PrevBtn starts hidden and NextBtn shown, since the first car is selected.
        handler.prevBtn = Make("PrevBtn", root, false);
        handler.selectBtn = Make("SelectBtn", root);
        handler.buyBtn = Make("BuyBtn", root);
        Buttons(root, "BackBtn", "StoreBtn");

        StorePage store = Make<StorePage>("StorePage", root, false);
        // The store page's storePage field points at its own object.
        store.storePage = store.gameObject;
        store.NoAdsBtn = Make("NoAdsBtn", store.gameObject);
        // Each store button has a Price text child that the store fills.
        store.noadsText = Make<Text>("Price", store.NoAdsBtn);
        store.UnlockAllLevelsBtn = Make("UnlockAllLevelsBtn", store.gameObject);
        store.unlockLevelsTxt = Make<Text>("Price", store.UnlockAllLevelsBtn);
        store.UnlockAllCarsBtn = Make("UnlockAllCarsBtn", store.gameObject);
        store.unlockCarsTxt = Make<Text>("Price", store.UnlockAllCarsBtn);
        store.UnlockAllBtn = Make("UnlockAllBtn", store.gameObject);
        store.unlockAllTxt = Make<Text>("Price", store.UnlockAllBtn);
        handler.StorePage = store.gameObject;

        CameraRotate camera = Make<CameraRotate>("Camera");
        // The camera sits 3 up and 6 back from the origin, and startCameraDis matches that 6.
        camera.transform.position = new Vector3(0, 3, -6);
        // _tempTransform is the camera's own transform.
        camera._tempTransform = camera.transform;
        camera.startCameraDis = 6;
        camera.speed = 1;
    }

    static GameObject Track(string name, GameManager manager, bool multi)
    {
        // A track is an inactive child of the manager. Touch finds the finish line only among
        // active objects, so a track must be shown before a touch can reach it.
        GameObject track = Make(name, manager.gameObject, false);
        Make("Startpos", track).transform.position = new Vector3(2, 0, 0);
        // Only multiplayer tracks get an AI start, 2 units to the left where the player's is 2 to
        // the right.
        if (multi) Make("AI_StartPos", track).transform.position = new Vector3(-2, 0, 0);
        // The finish line is 500 units ahead along z.
        Make<FinishPointScript>("FinishLine", track).transform.position = new Vector3(0, 0, 500);
        return track;
    }

    static GameObject Vehicle(string name, GameObject parent, string tag)
    {
        GameObject car = Make(name, parent, true, tag);
        // The bare Collider is what Touch passes in OnTriggerEnter.
        car.AddComponent<Collider>();
        return car;
    }

    static void Race(bool multi)
    {
        GameManager manager = Make<GameManager>("GameManager");
        // Prefabs is an inactive root, so nothing under it wakes. Instantiate makes a clone at the
        // root and copies the original's own flag, so a clone of one of these children is active.
        GameObject prefabs = Make("Prefabs", null, false);
        manager.theme1 = Make("Theme1", prefabs);
        manager.theme2 = Make("Theme2", prefabs);
        manager.theme3 = Make("Theme3", prefabs);
        // One player vehicle is made per VehicleUnlockedRef entry, as in car selection.
        manager.PlayerVehicle = Enumerable.Range(0, GameEnums.VehicleUnlockedRef.Length).Select(i => Vehicle("PlayerCar" + i, prefabs, "Player")).ToArray();
        manager.playerCamera = Make<RCC_Camera>("RaceCamera", prefabs).gameObject;
        manager.pausePage = Make("PausePage", manager.gameObject, false);
        Buttons(manager.pausePage, "ResumeBtn", "RetryBtn", "HomeBtn");
        Buttons(manager.gameObject, "PauseBtn");
        manager.CountDownTimerObj = Make("CountDown", manager.gameObject, false);
        manager.countDownTimertext = Make<Text>("CountDownText", manager.CountDownTimerObj);
        if (!multi)
        {
            // Single player gets fifteen tracks and returns, so the multiplayer fields are never
            // set.
            manager.SinglePlayerLevels = Enumerable.Range(1, 15).Select(i => Track("Track" + i, manager, false)).ToArray();
            return;
        }
        // Each difficulty gets two tracks, each with an AI start.
        manager.Multi_EasyLevels = new[] { Track("EasyTrack1", manager, true), Track("EasyTrack2", manager, true) };
        manager.Multi_MediumLevels = new[] { Track("MediumTrack1", manager, true), Track("MediumTrack2", manager, true) };
        manager.Multi_HardLevels = new[] { Track("HardTrack1", manager, true), Track("HardTrack2", manager, true) };
        // Two AI cars, tagged AI_Vehicle, each given an RCC_AICarController.
        manager.AiVehicle = new[] { Vehicle("AICar0", prefabs, "AI_Vehicle"), Vehicle("AICar1", prefabs, "AI_Vehicle") };
        foreach (GameObject ai in manager.AiVehicle) ai.AddComponent<RCC_AICarController>();
        // The waypoint container is active under the manager, unlike the prefabs.
        manager.waypointContainer = Make<RCC_AIWaypointsContainer>("Waypoints", manager.gameObject);
    }

    static void LevelComplete()
    {
        LevelComplete complete = Make<LevelComplete>("LevelComplete");
        GameObject panel = Make("Panel", complete.gameObject);
        // scalingObjs lists the panel first, then NextBtn, HomeBtn and ShareBtn.
        complete.scalingObjs = new[] { panel }.Concat(Buttons(panel, "NextBtn", "HomeBtn", "ShareBtn")).ToArray();
        complete.UnlockAllCarsBtn = Make("UnlockAllCarsBtn", panel);
        // Level i scores 100 × i, so index 0 holds 100 and index 14 holds 1500.
        complete.levelScore = Enumerable.Range(1, 15).Select(i => 100 * i).ToArray();
        complete.levelScoreText = Make<Text>("LevelScore", panel);
        complete.totalScoreText = Make<Text>("TotalScore", panel);
        complete.TotalCoinsText = Make<Text>("TotalCoins", panel);
    }

    static void LevelFail()
    {
        LevelFail fail = Make<LevelFail>("LevelFail");
        GameObject panel = Make("Panel", fail.gameObject);
        // scalingObjs lists the panel first, then RetryBtn and HomeBtn.
        fail.scalingObjs = new[] { panel }.Concat(Buttons(panel, "RetryBtn", "HomeBtn")).ToArray();
        fail.unlockAllLevelsBtn = Make("UnlockAllLevelsBtn", panel);
    }
}
