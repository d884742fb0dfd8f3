/*
 * Tests of the game's rules that drive its scenes through a scripted player and assert on the
 * resulting state. Each step passed to Do is a command string: "click Handler.Method arg" presses
 * a handler, "wait s" advances time, and "touch" touches an object. Tests set static state in
 * GameEnums, LevelSelectionHandler and Configs directly, act, and then check active objects,
 * texts, the current scene and the captured Output. This static state persists between steps, so
 * most tests begin with Menu(), Boot or MultiRace and set the values they depend on before acting.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Loads the scene and runs a tenth of a second of game time, so callers inspect it after it
    /// has started.
    /// </summary>
    static void Open(string scene)
    {
        Player.Load(scene);
        Do("wait 0.1");
    }

    [Fact]
    public void UnlockAllLevelsButtonHidesOnlyWhenEveryLevelIsUnlocked()
    {
        Menu();
        // Fourteen of fifteen levels is the boundary case: the button must still show, and it
        // hides only at 15.
        GameEnums.LevelsUnlocked = 14;
        Do("click MenuHandler.OnButtonClicK SinglePlayer");
        Assert.True(Active("UnlockAllLevelsBtn"));
        GameEnums.LevelsUnlocked = 15;
        // Leaving and re-entering level selection makes the screen check the new count again.
        Do("click LevelSelectionHandler.BackBtnClicked", "click MenuHandler.OnButtonClicK SinglePlayer");
        Assert.False(Active("UnlockAllLevelsBtn"));
        Assert.False(GameObject.Find("Level15").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ModesCostTheirPriceAndRefuseOneCoinShort()
    {
        Menu();
        // The coins Menu() leaves are short of Easy's 1000, so the popup appears and is gone again
        // about a second later without loading anything.
        Do("click MenuHandler.OnButtonClicK MultiPlayer", "click LevelSelectionHandler.EasyModeClicked", "wait 0.5");
        Assert.True(Active("NotEnoughCoinsPopup"));
        Do("wait 1.1");
        Assert.False(Active("NotEnoughCoinsPopup") || Active("LoadingPage"));
        // Each row gives a mode, its price and the MultiplayerMode value it sets; for Medium, 1499
        // coins leaves both coins and mode unchanged, while 1500 drops coins to 0 and sets mode 2.
        foreach ((string mode, int cost, int number) in new[] { ("Easy", 1000, 1), ("Medium", 1500, 2), ("Hard", 2500, 3) })
        {
            // The mode is reset first so a refused click can be seen leaving it at 0.
            LevelSelectionHandler.MultiplayerMode = 0;
            GameEnums.TotalCoins = cost - 1;
            Do("click LevelSelectionHandler." + mode + "ModeClicked");
            Assert.Equal((cost - 1, 0), (GameEnums.TotalCoins, LevelSelectionHandler.MultiplayerMode));
            GameEnums.TotalCoins = cost;
            Do("click LevelSelectionHandler." + mode + "ModeClicked");
            Assert.Equal((0, number), (GameEnums.TotalCoins, LevelSelectionHandler.MultiplayerMode));
        }
    }

    [Fact]
    public void CarsCannotBeBoughtShortOfCoinsOrBrowsedPastTheLast()
    {
        Menu();
        GameEnums.TotalCoins = 999;
        ToCarSelection();
        // With 999 coins, buying car 1 is refused, so both the unlock string and the coin total
        // stay as they were.
        Do("click CarSelectionHandler.NextBtnClicked", "click CarSelectionHandler.BuyBtnClick 1");
        Assert.Equal(("1000000000", 999), (GameEnums.VehiclesUnlocked, GameEnums.TotalCoins));
        Assert.True(Active("BuyBtn"));
        // Starting from index 1, eight more clicks reach index 9, the last car, where Next is
        // hidden.
        for (int i = 0; i < 8; i++) Do("click CarSelectionHandler.NextBtnClicked");
        Assert.Equal(9, CarSelectionHandler.carIndex);
        Assert.False(Active("NextBtn"));
        // Going back and re-entering shows car 9 still selected, so carIndex survives the scene
        // change.
        Do("click CarSelectionHandler.BackBtnClicked");
        Assert.Equal("0_LevelSelection", Player.scene);
        Do("click LevelSelectionHandler.LevelIconClicked 1", "wait 2.1");
        Assert.True(Active("Car9") && !Active("Car0") && !Active("NextBtn") && Active("PrevBtn") && Active("BuyBtn"));
        Assert.Equal("8000", TextOf("CarCost"));
        Do("click CarSelectionHandler.PrevBtnClicked");
        Assert.True(Active("Car8") && !Active("Car9") && Active("NextBtn"));
    }

    [Fact]
    public void EachPurchaseUnlocksWhatItsProductNames()
    {
        Menu();
        // none is the unlock string with nothing bought, and all is the reference string that
        // marks every car.
        string none = "1000000000", all = GameEnums.VehicleUnlockedRef;
        // Each row gives a product id and the NoAds flag, level count and car string expected
        // afterwards; state is reset at the start of every row.
        foreach ((string id, string noAds, int levels, string cars) in new[] {
            ("noads", "true", 1, none), ("unlockalllevels", "true", 15, none), ("unlockallcars_impossibletracks", "true", 1, all),
            ("unlockallcarslevels", "true", 15, all), ("discountoffer", "true", 15, all), ("coins", "false", 1, none) })
        {
            (GameEnums.NoAds, GameEnums.LevelsUnlocked, GameEnums.VehiclesUnlocked) = ("false", 1, none);
            Product product = new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } };
            // The purchase goes straight to ProcessPurchase, as if the store had already approved
            // it.
            IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            // The "coins" product changes none of these three values, while "discountoffer" grants
            // the same as "unlockallcarslevels".
            Assert.Equal((noAds, levels, cars), (GameEnums.NoAds, GameEnums.LevelsUnlocked, GameEnums.VehiclesUnlocked));
        }
    }

    [Fact]
    public void EveryBuyButtonAsksTheStoreAndUnpaidChangesNothing()
    {
        Menu();
        // The popups are opened by hand so their buttons can be pressed without meeting their
        // visit counts.
        Configs.DiscountPopup.SetActive(true);
        Configs.UnlockAllLevelsPopup.SetActive(true);
        Configs.UnlockAllUpgradesPopup.SetActive(true);
        Do("click DiscountPopup.DiscountBtnClicked", "click UnlockLevelsPopup.UnlockLevelsBtnClicked", "click UnlockUpgradesPopup.UnlockUpgradesBtnClicked",
            "click MenuHandler.OnButtonClicK SinglePlayer", "click LevelSelectionHandler.UnlockAllLEvelsBtnClicked",
            "click LevelSelectionHandler.LevelIconClicked 1", "wait 2.1", "click CarSelectionHandler.StoreBtnClicked",
            "click StorePage.NoAds", "click StorePage.UnlockAllCars", "click StorePage.UnlockAllLevels", "click StorePage.UnlockAllLevelsAndCars");
        Open("0_LevelFail");
        Do("click LevelFail.UnlockAllLevelsBtnClicked", "click LevelFail.HomeBtnClicked");
        Assert.Equal("0_MenuScene", Player.scene);
        string cars = "unlockallcars_impossibletracks", levels = "unlockalllevels";
        // The nine requests appear in click order: the discount and unlock-upgrades buttons
        // request the all-cars product, and every unlock-levels button requests "unlockalllevels".
        Assert.Equal(new[] { cars, levels, cars, levels, "noads", cars, levels, "unlockallcarslevels", levels },
            Regex.Matches(Output, "purchase of (\\S+) not paid").Select(m => m.Groups[1].Value));
        // No request was paid, so nothing is unlocked.
        Assert.Equal(("false", 1, "1000000000"), (GameEnums.NoAds, GameEnums.LevelsUnlocked, GameEnums.VehiclesUnlocked));
    }

    [Fact]
    public void StoreHidesOffersAlreadyOwned()
    {
        Menu();
        GameEnums.LevelsUnlocked = 15;
        ToCarSelection();
        Do("click CarSelectionHandler.StoreBtnClicked");
        Assert.True(!Active("NoAdsBtn") && !Active("UnlockAllLevelsBtn") && Active("UnlockAllCarsBtn") && StorePage._instance.UnlockAllBtn.activeSelf);
        GameEnums.VehiclesUnlocked = GameEnums.VehicleUnlockedRef;
        // Reopening the scene makes the store read the new VehiclesUnlocked value.
        Open("0_CarSelection");
        Do("click CarSelectionHandler.StoreBtnClicked");
        Assert.False(Active("UnlockAllCarsBtn") || StorePage._instance.UnlockAllBtn.activeSelf);
    }

    [Fact]
    public void UnlockAllPopupsAndTheDiscountOfferOpenAtTheirNthVisit()
    {
        Menu();
        // The counts start fresh after Menu(), so only the third entry opens each popup.
        for (int visit = 1; visit <= 3; visit++)
        {
            Do("click MenuHandler.OnButtonClicK SinglePlayer");
            Assert.Equal(visit == 3, Configs.UnlockAllLevelsPopup.activeSelf);
            Do("click LevelSelectionHandler.BackBtnClicked");
        }
        for (int visit = 1; visit <= 3; visit++)
        {
            ToCarSelection();
            Assert.Equal(visit == 3, Configs.UnlockAllUpgradesPopup.activeSelf);
            Do("click CarSelectionHandler.BackBtnClicked", "click LevelSelectionHandler.BackBtnClicked");
        }
        // The discount offer opens on the fourth close, matching the discountPopup default of 4
        // expected in FailedSettingsDownloadLeavesTheDefaults.
        for (int close = 1; close <= 4; close++)
        {
            Do("click VelmeTorConfigs.Close_MenuAd");
            Assert.Equal(close == 4, Configs.DiscountPopup.activeSelf);
        }
    }

    [Fact]
    public void RatePopupOpensAtTheLevelsNamedOnly()
    {
        Menu();
        LevelSelectionHandler.isSinglePlayer = true;
        // Level 4 opens neither popup, while level 8 opens the rate popup but not the share popup.
        GameEnums.currentLevelNumber = 4;
        Open("0_LevelComplete");
        Do("wait 1.1");
        Assert.False(Configs.RatePopup.activeSelf || Configs.SharePopup.activeSelf);
        GameEnums.currentLevelNumber = 8;
        Open("0_LevelFail");
        Do("wait 1.1");
        Assert.True(Configs.RatePopup.activeSelf);
        Assert.False(Configs.SharePopup.activeSelf);
    }

    [Fact]
    public void FailedSettingsDownloadLeavesTheDefaults()
    {
        // When the settings file is missing, the game still reaches the menu, saves no local copy
        // and keeps its defaults.
        Boot(Path.Combine(data, "missing.xml"));
        Do("wait 3");
        Assert.Equal("0_MenuScene", Player.scene);
        Assert.False(File.Exists(Path.Combine(data, "OilTankerSim.xml")));
        Assert.Equal((0, null, 4), (Configs.AdsActive, Configs.GameName, Configs.discountPopup));
        Assert.False(Configs.MenuAdPopup.activeSelf);
        Assert.True(Configs.welcomeBonusPopup.activeSelf);
        Open("0_LevelFail");
        // With default settings, retrying after a failed level opens none of the three popups.
        Do("wait 1.1", "click LevelFail.RetryBtnClicked", "wait 0.1");
        Assert.False(Configs.RatePopup.activeSelf || Configs.SharePopup.activeSelf || Configs.UnlockAllLevelsPopup.activeSelf);
    }

    [Fact]
    public void LevelCompleteUnlocksUpToFifteenAndAwardsTheLevelsScore()
    {
        Menu();
        LevelSelectionHandler.isSinglePlayer = true;
        // Coins carry over between rows: 1500 after level 15, plus 1400 for level 14, plus 200 for
        // level 2. Finishing level 14 unlocks 15, the count stays at 15 when level 15 is finished,
        // and finishing level 2 never lowers an unlock count of 5.
        foreach ((int level, int unlocked, int after, int coins) in new[] { (15, 15, 15, 1500), (14, 14, 15, 2900), (2, 5, 5, 3100) })
        {
            (GameEnums.currentLevelNumber, GameEnums.LevelsUnlocked) = (level, unlocked);
            Open("0_LevelComplete");
            Do("wait 1");
            Assert.Equal((after, coins), (GameEnums.LevelsUnlocked, GameEnums.TotalCoins));
        }
    }

    [Fact]
    public void MultiplayerWinAwardsByModeAndHidesOwnedCarsOffer()
    {
        // After paying 1000, winning Easy leaves 2000 coins; modes 2 and 3 then add 3000 and 5000
        // to that running total.
        MultiRace("Easy", 1000);
        Do("wait 5", "touch Player", "wait 1.1");
        Assert.Equal(("0_LevelComplete", 2000), (Player.scene, GameEnums.TotalCoins));
        Assert.True(Active("UnlockAllCarsBtn"));
        GameEnums.VehiclesUnlocked = GameEnums.VehicleUnlockedRef;
        foreach ((int mode, int coins) in new[] { (2, 5000), (3, 10000) })
        {
            LevelSelectionHandler.MultiplayerMode = mode;
            Open("0_LevelComplete");
            Do("wait 1");
            Assert.Equal(coins, GameEnums.TotalCoins);
            Assert.False(Active("UnlockAllCarsBtn"));
        }
        Do("click LevelComplete.HomeBtnClicked");
        Assert.Equal("0_MenuScene", Player.scene);
    }

    [Fact]
    public void LevelsUseTheirThemes()
    {
        Menu();
        LevelSelectionHandler.isSinglePlayer = true;
        // Levels 1, 8 and 15 each load their own track and a clone of their theme.
        foreach ((int level, string theme) in new[] { (1, "Theme1"), (8, "Theme2"), (15, "Theme3") })
        {
            GameEnums.currentLevelNumber = level;
            Open("0_SinglePlayerIngame");
            Assert.True(Active("Track" + level) && Active(theme + "(Clone)"));
        }
    }

    [Fact]
    public void CountdownRunsOnGameTimeBeforeTheRaceStarts()
    {
        MultiRace("Easy", 1000);
        // The countdown text stays frozen during a two-second pause, so it advances with game
        // time. After "go" the countdown hides a second later, but gameStart becomes true only
        // half a second after that.
        Assert.Equal("", TextOf("CountDownText"));
        Do("wait 0.5");
        Assert.Equal("1", TextOf("CountDownText"));
        Do("click GameManager.PauseBtnClicked", "wait 2");
        Assert.Equal("1", TextOf("CountDownText"));
        Do("click GameManager.Pause_ResumeBtnClicked", "wait 1");
        Assert.Equal("2", TextOf("CountDownText"));
        Do("wait 2");
        Assert.Equal("go", TextOf("CountDownText"));
        Do("wait 1");
        Assert.False(Active("CountDown") || GameManager.Instance.gameStart);
        Do("wait 0.5");
        Assert.True(GameManager.Instance.gameStart);
    }

    [Fact]
    public void InterstitialIsBlockedWhenAdsAreOffOrNoAdsIsBought()
    {
        Menu();
        // Output accumulates across both cases, so one assertion covers the ads-off case and the
        // no-ads case together.
        Configs.AdsActive = 0;
        Do("click VelmeTorConfigs.ShowAdMobAd", "wait 1.1");
        Configs.AdsActive = 1;
        GameEnums.NoAds = "true";
        Do("click VelmeTorConfigs.ShowAdMobAd", "wait 1.1");
        Assert.DoesNotContain("AdMob: interstitial", Output);
    }
}
