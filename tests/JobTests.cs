/*
 * Each test drives the whole game through the GameTest harness: it boots the game on its own fresh
 * data folder, sends text commands such as click, wait, touch, drag and key to Program.Run, and
 * then checks the current scene, the active objects, stored values and the console. Lines the game
 * and the stubs print, such as Browser:, Store:, Facebook: and Toast:, show that a link opened, a
 * purchase ran, a share happened or a toast appeared. Some tests take Output.Length as a mark
 * before an action and search only the text after it, so lines from start-up don't count. The
 * tests run one at a time because the game and the stubs keep static state.
 */
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, each reached the way a player reaches it.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The two waits bracket the scene switch: the first scene is expected to last at least 1.9
    /// seconds of game time and to give way to the menu before 2.1.
    /// </summary>
    [Fact]
    public void StartUpReadsTheSettingsAndLoadsTheMenu()
    {
        Boot();
        Do("wait 1.9");
        Assert.Equal(Scenes.First, Player.scene);
        // Start-up is expected to leave its settings as OilTankerSim.xml in the fresh data folder,
        // and the values below are those expected after reading the settings.xml that Boot passes.
        Assert.True(File.Exists(Path.Combine(data, "OilTankerSim.xml")));
        Assert.Equal((1, 30, 1, "Car Racing", "com.example.carracing"), (Configs.AdsActive, Configs.AdtoAdDelay, Configs.LC_delay, Configs.GameName, Configs.bundleIdentifier));
        Assert.Equal(("3 8", "5 10", 3, 3, 4), (Configs.RateLevelNum, Configs.ShareLevelNum, Configs.levelsPopup, Configs.upgradePopup, Configs.discountPopup));
        Assert.Equal(("https://example.com/menu-ad", "https://example.com/exit-ad"), (Configs.MenuAdImageLink, Configs.ExitAdImageLink));
        // Width 8 matches the 8x8 placeholder that Texture2D.Read returns for bytes that are
        // neither PNG nor JPEG, such as the empty bytes a failed download gives.
        Assert.Equal(8, Configs.ExitAdImage.sprite.rect.width);
        Assert.Same(Configs.FenroTorLogo, Configs.CompanyLogo.GetComponent<Image>().sprite);
        Assert.Contains("ad requested", Output);
        Do("wait 0.2");
        Assert.Equal("0_MenuScene", Player.scene);
    }

    /// <summary>
    /// The total of exactly 500 after a single click shows that a fresh data folder starts with no
    /// coins.
    /// </summary>
    [Fact]
    public void WelcomeBonusAddsItsCoins()
    {
        Menu();
        Assert.Equal("Thank you for downloading Car Racing You earned 500 Coins", TextOf("Description"));
        Do("click WelcomeBonus.TakeBounusBtn");
        Assert.Equal(500, GameEnums.TotalCoins);
        Assert.False(Configs.welcomeBonusPopup.activeSelf);
    }

    /// <summary>
    /// The menu ad is expected to be hidden at 2.4 seconds and showing by 2.6, when its click is
    /// sent; the Application.OpenURL stub prints the link as a Browser line.
    /// </summary>
    [Fact]
    public void MenuAdOpensItsLinkAndItsCloseCanOpenTheDiscountOffer()
    {
        Boot();
        Do("wait 2.4");
        Assert.False(Configs.MenuAdPopup.activeSelf);
        Do("wait 0.2", "click VelmeTorConfigs.MenuAdClicked");
        Assert.Contains("Browser: https://example.com/menu-ad", Output);
        Assert.False(Configs.MenuAdPopup.activeSelf);
        // With the stored discount popup count set to 3 beforehand, closing the menu ad is
        // expected to open the discount offer, with its close button hidden for about five
        // seconds.
        PlayerPrefs.SetInt(VelmeTorConfigs.discountPopupCount, 3);
        Do("click VelmeTorConfigs.Close_MenuAd");
        GameObject closeButton = Configs.DiscountPopup.GetComponent<DiscountPopup>().closeBtn;
        Assert.True(Configs.DiscountPopup.activeSelf);
        Assert.False(closeButton.activeSelf);
        Do("wait 5.1");
        Assert.True(closeButton.activeSelf);
    }

    /// <summary>
    /// The rate button is expected at scale 0 at 2.1 seconds and back at 1 a second later, which is
    /// what the iTween stub's ScaleFrom gives: it sets the given scale, then moves linearly back to
    /// the object's own scale over the tween time.
    /// </summary>
    [Fact]
    public void MainMenuPopsInAndOpensItsPages()
    {
        Boot();
        Do("wait 2.1");
        Assert.Equal(0, GameObject.Find("RateUsBtn").transform.localScale.x);
        Do("wait 1");
        Assert.Equal(1, GameObject.Find("RateUsBtn").transform.localScale.x);
        Do("click MenuHandler.OnButtonClicK SettingsBtn");
        Assert.True(Active("SettingPage") && !Active("MenuPage"));
        // Reopening settings after going back checks that the back button pops in again within 0.9
        // seconds, and not only on the first visit.
        Do("wait 1", "click MenuHandler.OnButtonClicK Settings_BackBtn", "click MenuHandler.OnButtonClicK SettingsBtn", "wait 0.9");
        Assert.Equal(1, GameObject.Find("BackBtn").transform.localScale.x);
        Do("click MenuHandler.OnButtonClicK Settings_BackBtn", "click MenuHandler.OnButtonClicK RateUsBtn");
        Assert.True(Active("MenuPage") && !Active("SettingPage") && Configs.RatePopup.activeSelf);
        // Multiplayer is expected to open the level selection scene with only its multiplayer
        // panel active.
        Do("click MenuHandler.OnButtonClicK MultiPlayer");
        Assert.Equal("0_LevelSelection", Player.scene);
        Assert.True(Active("MultiPlayer") && !Active("SinglePlayer"));
    }

    /// <summary>
    /// With three levels unlocked, child 0 of a level icon is expected to be inactive for level 3
    /// and active for level 4, the first level not unlocked.
    /// </summary>
    [Fact]
    public void LevelClickOpensCarSelectionAfterTheLoadingPage()
    {
        Menu();
        GameEnums.LevelsUnlocked = 3;
        Do("click MenuHandler.OnButtonClicK SinglePlayer");
        Assert.False(GameObject.Find("Level3").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(GameObject.Find("Level4").transform.GetChild(0).gameObject.activeSelf);
        // The loading page is expected to keep the level selection scene through 1.9 seconds and
        // to switch to car selection by 2.0.
        Do("click LevelSelectionHandler.LevelIconClicked 3");
        Assert.True(Active("LoadingPage") && LevelSelectionHandler.isSinglePlayer);
        Assert.Equal(3, GameEnums.currentLevelNumber);
        Do("wait 1.9");
        Assert.Equal("0_LevelSelection", Player.scene);
        Do("wait 0.1");
        Assert.Equal("0_CarSelection", Player.scene);
    }

    /// <summary>
    /// Medium mode is expected to take all 1500 coins given, leaving 0, and to store mode 2 for a
    /// multiplayer game.
    /// </summary>
    [Fact]
    public void MultiplayerModeTakesItsCoinsAndOpensCarSelection()
    {
        Menu();
        GameEnums.TotalCoins = 1500;
        Do("click MenuHandler.OnButtonClicK MultiPlayer", "click LevelSelectionHandler.MediumModeClicked");
        Assert.Equal((0, 2, false), (GameEnums.TotalCoins, LevelSelectionHandler.MultiplayerMode, LevelSelectionHandler.isSinglePlayer));
        Do("wait 2");
        Assert.Equal("0_CarSelection", Player.scene);
    }

    /// <summary>
    /// The next car costs 1000, so buying it with 1200 coins leaves 200, and VehiclesUnlocked, one
    /// character per car, gains a 1 at index 1.
    /// </summary>
    [Fact]
    public void CarSelectionBrowsesBuysAndStartsTheRace()
    {
        Menu();
        GameEnums.TotalCoins = 1200;
        ToCarSelection();
        Assert.Equal("1200", TextOf("TotalCoins"));
        Assert.True(Active("SelectBtn") && !Active("BuyBtn"));
        Do("click CarSelectionHandler.NextBtnClicked");
        Assert.Equal("1000", TextOf("CarCost"));
        Assert.True(Active("Car1") && !Active("Car0") && Active("BuyBtn"));
        Do("click CarSelectionHandler.BuyBtnClick 1");
        Assert.Equal(("1100000000", 200, "200"), (GameEnums.VehiclesUnlocked, GameEnums.TotalCoins, TextOf("TotalCoins")));
        Assert.True(Active("SelectBtn") && !Active("BuyBtn"));
        // Back at the first car, the previous button is expected to be hidden, and the select
        // button is expected to start the race even with the store page open.
        Do("click CarSelectionHandler.PrevBtnClicked");
        Assert.True(Active("Car0") && !Active("PrevBtn"));
        Do("click CarSelectionHandler.StoreBtnClicked");
        Assert.True(Active("StorePage"));
        Do("click CarSelectionHandler.SelectBtnClicked");
        Assert.Equal("0_SinglePlayerIngame", Player.scene);
    }

    /// <summary>
    /// Level 8 is expected to load Track8 with the Theme2 prefab and put the player car at
    /// Startpos, handed to the race camera through the RCC_Camera stub, which only stores it.
    /// </summary>
    [Fact]
    public void SinglePlayerRaceSetsUpTheLevelAndPauses()
    {
        SingleRace(8);
        Assert.True(Active("Track8") && Active("Theme2(Clone)"));
        GameObject car = GameObject.Find("PlayerCar0(Clone)");
        Assert.Equal(GameObject.Find("Startpos").transform.position, car.transform.position);
        Assert.Same(car, GameObject.Find("RaceCamera(Clone)").GetComponent<RCC_Camera>().playerCar);
        // Pausing sets timeScale to 0; both resume and home on the pause page are expected to set
        // it back to 1, so the menu doesn't start frozen.
        Do("click GameManager.PauseBtnClicked");
        Assert.True(Active("PausePage"));
        Assert.Equal(0, Time.timeScale);
        Do("click GameManager.Pause_ResumeBtnClicked");
        Assert.False(Active("PausePage"));
        Assert.Equal(1, Time.timeScale);
        Do("click GameManager.PauseBtnClicked", "click GameManager.Pause_HomeBtnClicked");
        Assert.Equal("0_MenuScene", Player.scene);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Hard mode at its 2500 coins is expected to pick exactly one of its two tracks, hence the
    /// exclusive or, and to place the AI car at AI_StartPos, following the scene's Waypoints
    /// container.
    /// </summary>
    [Fact]
    public void MultiplayerRacePlacesBothCarsAndCountsDown()
    {
        MultiRace("Hard", 2500);
        Assert.Equal("0_MultiplayerIngame", Player.scene);
        Assert.True((Active("HardTrack1") ^ Active("HardTrack2")) && Active("Theme3(Clone)") && Active("CountDown"));
        GameObject ai = GameObject.FindWithTag("AI_Vehicle");
        Assert.Equal(GameObject.Find("AI_StartPos").transform.position, ai.transform.position);
        Assert.Equal(GameObject.Find("Startpos").transform.position, GameObject.FindWithTag("Player").transform.position);
        Assert.Same(GameObject.Find("Waypoints").GetComponent<RCC_AIWaypointsContainer>(), ai.GetComponent<RCC_AICarController>().waypointsContainer);
        // The race is expected to start once the countdown ends, within 5.1 seconds.
        Do("wait 5.1");
        Assert.True(GameManager.Instance.gameStart);
    }

    /// <summary>
    /// The AI car touching the finish before the player does is expected to end the race in the
    /// fail scene.
    /// </summary>
    [Fact]
    public void AiFirstOverTheFinishLineLosesTheRace()
    {
        MultiRace("Easy", 1000);
        Do("wait 5", "touch AI_Vehicle");
        Assert.Equal("0_LevelFail", Player.scene);
    }

    /// <summary>
    /// The output mark is taken before the finish, so the rewarded video line found later belongs
    /// to the level-complete screen and not to start-up.
    /// </summary>
    [Fact]
    public void LevelCompleteUnlocksAwardsAndCountsUp()
    {
        SingleRace(1);
        int mark = Output.Length;
        // Finishing level 1 unlocks level 2, and after 3.1 seconds the counted-up texts are
        // expected to read 100 each.
        Do("touch Player", "wait 0.1");
        Assert.Equal("0_LevelComplete", Player.scene);
        Assert.Equal(2, GameEnums.LevelsUnlocked);
        Do("wait 3.1");
        Assert.Equal(("100", "100", "$ 100"), (TextOf("LevelScore"), TextOf("TotalScore"), TextOf("TotalCoins")));
        Assert.Contains("Unity Ads: rewardedVideo shown", Output.Substring(mark));
        // The share goes through the Facebook stub, and the unlock-all-cars purchase is declined
        // because GameTest resets UnityPurchasing.paying to false.
        Do("click LevelComplete.ShareBtnClicked", "click LevelComplete.UnlockAllCarsBtnClicked");
        Assert.Contains("Facebook: shared https://example.com/car-racing", Output);
        Assert.Contains("Store: purchase of unlockallcars_impossibletracks not paid", Output);
        Do("click LevelComplete.NextBtnClicked");
        Assert.Equal("0_LevelSelection", Player.scene);
    }

    /// <summary>
    /// With fifteen levels unlocked, the fail screen is expected to hide its unlock-all-levels
    /// button.
    /// </summary>
    [Fact]
    public void LevelFailPopsInAndRetries()
    {
        SingleRace(1);
        GameEnums.LevelsUnlocked = 15;
        int mark = Output.Length;
        // Retry on the pause page is expected to reach the fail scene with timeScale back at 1 and
        // its home button popping in from scale 0 within 2.1 seconds; retry there leads back to
        // level selection.
        Do("click GameManager.PauseBtnClicked", "click GameManager.Pause_RetryBtnClicked");
        Assert.Equal(("0_LevelFail", 1f), (Player.scene, Time.timeScale));
        Assert.Equal(0, GameObject.Find("HomeBtn").transform.localScale.x);
        Assert.False(Active("UnlockAllLevelsBtn"));
        Do("wait 2.1");
        Assert.Equal(1, GameObject.Find("HomeBtn").transform.localScale.x);
        Assert.Contains("Unity Ads: rewardedVideo shown", Output.Substring(mark));
        Do("click LevelFail.RetryBtnClicked");
        Assert.Equal("0_LevelSelection", Player.scene);
    }

    /// <summary>
    /// The price text comes from the Purchasing stub's table: noads is 1.99m, shown as "$" plus the
    /// decimal, so "$1.99".
    /// </summary>
    [Fact]
    public void StoreShowsPricesAndOnlyAPaidPurchaseUnlocks()
    {
        Menu();
        ToCarSelection();
        Do("click CarSelectionHandler.StoreBtnClicked");
        Assert.Equal("$1.99", GameObject.Find("NoAdsBtn").transform.GetChild(0).GetComponent<Text>().text);
        // While not paying, the purchase fails, the failure is logged and NoAds stays "false".
        Do("click StorePage.NoAds");
        Assert.Equal("false", GameEnums.NoAds);
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'noads'", Output);
        // Once paying, buying all cars is expected to unlock every car and remove ads as well, and
        // the reopened store to hide the all-cars and no-ads buttons while keeping unlock all
        // levels.
        UnityPurchasing.paying = true;
        Do("click StorePage.UnlockAllCars", "click CarSelectionHandler.StoreBtnClicked");
        Assert.Equal((GameEnums.VehicleUnlockedRef, "true"), (GameEnums.VehiclesUnlocked, GameEnums.NoAds));
        Assert.True(Active("UnlockAllLevelsBtn") && !Active("UnlockAllCarsBtn") && !Active("NoAdsBtn"));
    }

    /// <summary>
    /// The rewards popup is expected 1.1 seconds into level selection; its fourth more-games image
    /// is the 8-wide placeholder, and exactly one bottom button has an iTween running.
    /// </summary>
    [Fact]
    public void RewardsPopupPaysForFollowingAndShowsMoreGames()
    {
        Menu();
        Do("click MenuHandler.OnButtonClicK SinglePlayer", "wait 1.1");
        RewardPopup rewards = Configs.RewardsPopup.GetComponent<RewardPopup>();
        Assert.Equal(("Earn 100 Coins", "Earn 300 Coins"), (TextOf("FbLikeText"), TextOf("InstagramText")));
        Assert.Equal(8, rewards.MoreGamesImg4.sprite.rect.width);
        Assert.Single(rewards.AllBottomBtns, b => b.GetComponent<iTween>() != null);
        // The three follows are expected to add up to 600: 100 for the like and 300 for Instagram,
        // as their texts say, leave 200 for Subscribe.
        Do("click RewardPopup.OnButtonClicked FbLike", "click RewardPopup.OnButtonClicked Subscribe", "click RewardPopup.OnButtonClicked Instagram");
        Assert.Equal(600, GameEnums.TotalCoins);
        Assert.Contains("Browser: https://photos.example/studio_b/", Output);
        // More games 3 opens its link, and the unlock-all button buys unlockallcarslevels, which
        // is declined while not paying.
        Do("click RewardPopup.Mg3Clicked", "click RewardPopup.OnButtonClicked UnlockAllBtn");
        Assert.Contains("Browser: https://example.com/more-games-3", Output);
        Assert.Contains("Store: purchase of unlockallcarslevels not paid", Output);
        Do("click RewardPopup.OnButtonClicked CloseBtn");
        Assert.False(Configs.RewardsPopup.activeSelf);
    }

    /// <summary>
    /// The rate link is the Play Store details page for the bundle identifier read from the
    /// settings, com.example.carracing.
    /// </summary>
    [Fact]
    public void RatePopupOpensTheStorePageOfTheBundle()
    {
        Menu();
        Do("click MenuHandler.OnButtonClicK RateUsBtn");
        Assert.Equal("Enjoying the races? Rate us!", TextOf("RateDescription"));
        Do("click RatePopup.RateBtnClicked", "click RatePopup.Rate_CloseBtnClicked");
        Assert.Contains("Browser: https://play.google.com/store/apps/details?id=com.example.carracing", Output);
        Assert.False(Configs.RatePopup.activeSelf);
    }

    /// <summary>
    /// Level 5 is in the ShareLevelNum list "5 10", so the share popup is expected 1.1 seconds
    /// after finishing it; the Facebook stub reports success at once, which gives the toast.
    /// </summary>
    [Fact]
    public void SharePopupAtItsLevelSharesThroughFacebook()
    {
        SingleRace(5);
        Do("touch Player", "wait 1.1");
        Assert.Equal("Share the game with your friends!", TextOf("ShareDescription"));
        Do("click SharePopup.ShareBtnClicked", "click SharePopup.Close_ShareBtnClicked");
        Assert.Contains("Facebook: shared https://example.com/car-racing", Output);
        Assert.Contains("Toast: You shared post Successfully.", Output);
        Assert.False(Configs.SharePopup.activeSelf);
    }

    /// <summary>
    /// Before any wait, the Player.Later callback of the Facebook stub's Init has not run; one wait
    /// lets it set IsInitialized and the game show its toast.
    /// </summary>
    [Fact]
    public void FacebookInitialisesOnTheNextFrame()
    {
        Boot();
        Assert.DoesNotContain("FB Initialised", Output);
        Do("wait 0.1");
        Assert.Contains("Toast: FB Initialised.", Output);
        Assert.True(FB.IsInitialized);
    }

    /// <summary>
    /// The Android share is expected as a logged intent with a send action, a plain text type, a
    /// subject and a text that carries the Play Store link of the bundle.
    /// </summary>
    [Fact]
    public void ShareAppSendsATextIntent()
    {
        Menu();
        Do("click ShareApp.shareText");
        Assert.Contains("Android: start activity android.content.Intent setAction(ACTION_SEND), setType(text/plain), putExtra(EXTRA_SUBJECT, Mountain Car Drive Free), putExtra(EXTRA_TEXT, Hey..!", Output);
        Assert.Contains("details?id=com.example.carracing)", Output);
    }

    /// <summary>
    /// Escape in level selection is expected to swap the rewards popup for the exit page and freeze
    /// time; No restores both, and Yes calls Application.Quit, whose stub sets the quit flag.
    /// </summary>
    [Fact]
    public void EscapeOpensTheExitPage()
    {
        Menu();
        Do("click MenuHandler.OnButtonClicK SinglePlayer", "key Escape");
        Assert.True(Configs.exitPopUp.activeSelf && !Configs.RewardsPopup.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Do("click ExitPage.GameLink", "click ExitPage.No");
        Assert.Contains("Browser: https://example.com/exit-ad", Output);
        Assert.True(!Configs.exitPopUp.activeSelf && Configs.RewardsPopup.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Do("key Escape", "click ExitPage.Yes");
        Assert.True(Application.quit);
    }

    /// <summary>
    /// The first request shows the interstitial. The second, about 6 seconds after that show, is
    /// expected only to request an ad, and the third, about 38 seconds after, to show it again;
    /// these times fall either side of the 30-second AdtoAdDelay read at start-up.
    /// </summary>
    [Fact]
    public void InterstitialShowsThenWaitsForTheTimer()
    {
        Menu();
        Do("click VelmeTorConfigs.ShowAdMobAd", "wait 1");
        Assert.Contains("AdMob: interstitial admob-interstitial shown", Output);
        int mark = Output.Length;
        Do("wait 5", "click VelmeTorConfigs.ShowAdMobAd", "wait 2");
        Assert.Contains("ad requested", Output.Substring(mark));
        Assert.DoesNotContain("interstitial admob-interstitial shown", Output.Substring(mark));
        Do("wait 30", "click VelmeTorConfigs.ShowAdMobAd", "wait 1");
        Assert.Contains("interstitial admob-interstitial shown", Output.Substring(mark));
    }

    /// <summary>
    /// The popup's watch-video button goes to Unity Ads and the config's rewarded call goes to
    /// AdMob; both are expected to log as shown, with a full watch reported.
    /// </summary>
    [Fact]
    public void RewardedVideosShow()
    {
        Menu();
        Do("click PopupPrefabs.WatchVideoBtnClicked", "wait 1", "click VelmeTorConfigs.ShowAdmobRewardedAd");
        Assert.Contains("Unity Ads: rewardedVideo shown", Output);
        Assert.Contains("Video Watched Fully", Output);
        Assert.Contains("AdMob: rewarded video admob-rewarded shown", Output);
    }

    /// <summary>
    /// A fresh folder has no coins, so after the promo the total is exactly its 1000, and both the
    /// rewards and more-games popups open from their buttons.
    /// </summary>
    [Fact]
    public void PopupButtonsOpenTheirPopupsAndThePromoAddsCoins()
    {
        Menu();
        Do("click PopupPrefabs.RewardBtnClicked", "click PopupPrefabs.MoreGamesBtnClicked");
        Assert.True(Configs.RewardsPopup.activeSelf && Configs.MoreGamesPopup.activeSelf);
        Do("click VelmetorMoreGames.OnButtonClick CloseBtn", "click PopupPrefabs.PromoBtnClicked", "click PopupPrefabs.ShareBtnClicked");
        Assert.False(Configs.MoreGamesPopup.activeSelf);
        Assert.Equal(1000, GameEnums.TotalCoins);
        Assert.Contains("Toast: 1000 Coins Added Successfully", Output);
        Assert.Contains("Facebook: shared", Output);
    }

    /// <summary>
    /// A fresh folder has no coins, so Easy mode is expected to refuse with a toast.
    /// </summary>
    [Fact]
    public void ToastReachesTheDevice()
    {
        Menu();
        Do("click MenuHandler.OnButtonClicK MultiPlayer", "click LevelSelectionHandler.EasyModeClicked");
        Assert.Contains("Toast: No Enough Coins.", Output);
    }

    /// <summary>
    /// The first drag comes right after car selection opens and is expected not to move the camera;
    /// two seconds later, drags orbit it around the car.
    /// </summary>
    [Fact]
    public void DragOrbitsTheCameraRoundTheCar()
    {
        Menu();
        ToCarSelection();
        Transform camera = GameObject.Find("Camera").transform;
        Vector3 car = GameObject.Find("Car0").transform.position, start = camera.position;
        Do("drag 600 300 700 300");
        Assert.Equal(start, camera.position);
        Do("wait 2", "drag 600 300 700 300", "drag 600 300 600 900");
        // The camera is expected to move sideways by more than rounding to one decimal hides, to
        // keep its distance to the car to three decimals, and to keep its pitch between 0 and 50
        // degrees even after a 600-pixel vertical drag.
        Assert.NotEqual(start.x, camera.position.x, 1);
        Assert.Equal((start - car).magnitude, (camera.position - car).magnitude, 3);
        Assert.InRange(camera.localEulerAngles.x, 0, 50);
    }
}
