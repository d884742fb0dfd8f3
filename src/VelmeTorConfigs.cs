/*
 * Central singleton that downloads a remote XML settings file, then drives ads, promotional
 * popups, rate and share prompts and Android toasts from those settings. Awake publishes the
 * instance in mee and starts the download. When the download finishes, GetXmlData fills the ad
 * switches, delays, popup intervals and rate/share levels, and only then are the interstitial,
 * rewarded and Unity ads set up. Start meanwhile schedules the next scene load and the menu ad
 * check. Other scripts report the current page through RunActions, which picks the ads and popups,
 * while counters saved in PlayerPrefs decide how often the unlock and discount popups appear.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Linq;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class VelmeTorConfigs : MonoBehaviour
{
          /// <summary>
          /// Set to the most recent instance in Awake; the popup handlers reach ads, popups and
          /// settings through it, so any call made before this object's Awake finds it null.
          /// </summary>
          public static VelmeTorConfigs mee;

          private bool hasShownAdOneTime;


          public int WelcomeBonus;


          public string NextSceneToLoad = string.Empty;
          /// <summary>
          /// Seconds Start waits before loading NextSceneToLoad; the menu ad check follows half a
          /// second after that.
          /// </summary>
          public int LoadNextSceneInDelay = 2;

          

          private RewardBasedVideoAd rewardBasedVideo;

          public string AdmobRewardAppId;
          public string UnityID;

          /// <summary>
          /// Seconds between interstitials; overwritten from the adDelay attribute before
          /// InitalizeAllAds copies it into admobTimer.
          /// </summary>
          public int AdtoAdDelay;
          /// <summary>
          /// Countdown in seconds, lowered once per Timer tick and reset to AdtoAdDelay when it
          /// reaches zero.
          /// </summary>
          int admobTimer;
          /// <summary>
          /// Gate for ShowAdMobAd: true after the first interstitial request or once the countdown
          /// has run out, false while Timer is still counting.
          /// </summary>
          bool istimerShowAd;
          /// <summary>
          /// True until an interstitial is actually shown; while it is true, a new request opens
          /// the gate at once instead of starting Timer.
          /// </summary>
          bool showAdFirstTime;
          public string GameName;

          public GameObject exitPopUp;
          public GameObject MenuAdPopup;
          public GameObject UnlockAllLevelsPopup;
          public GameObject UnlockAllUpgradesPopup;
          public GameObject DiscountPopup;
          /// <summary>
          /// PlayerPrefs keys for the visit counters that persist across launches; the discount key
          /// also decides whether the welcome bonus popup appears.
          /// </summary>
          public static string unlockalllevelsPopupCount = "unlockalllevelsPopupCount";
          public static string unlockallupgradesPopupCount = "unlockallupgradesPopupCount";
          public static string discountPopupCount = "discountpopupcount";
          public Image MoreGamesImg1, MoreGamesImg2, MoreGamesImg3, MoreGamesImg4;
          public Image DownloadGameImage;

          public string XMLLink;
          TextAsset textFile;

          /// <summary>
          /// Filled from the MenuAd element of the settings: the URL is the image to download, and
          /// the link is opened when the ad is tapped.
          /// </summary>
          [HideInInspector]
          public string MenuAdImageUrl;
          [HideInInspector]
          public string MenuAdImageLink;
          /// <summary>
          /// Same URL and link pair for the exit popup's ad, read from the ExitAd element.
          /// </summary>
          [HideInInspector]
          public string ExitAdImageUrl;
          [HideInInspector]
          public string ExitAdImageLink;


          /// <summary>
          /// Holds the settings download so GetXmlData can read its text and error after the
          /// coroutine resumes.
          /// </summary>
          WWW www;
          string newXmlText;
          public Image MenuAdIage;
          public Image ExitAdImage;


          public bool isXmlDownloaded;
          public string RateLevelNum;
          public string RateDescriptionText;
          public string ShareLevelNum;
          public string ShareDescriptionText;	


          /// <summary>
          /// Master ad switch from the settings; only the value 1 lets the menu ad, interstitials
          /// and rewarded ads run.
          /// </summary>
          public int AdsActive;
          /// <summary>
          /// Seconds to wait before an interstitial or a Unity rewarded ad is shown; read from the
          /// LC_Delay attribute.
          /// </summary>
          public int LC_delay;
          /// <summary>
          /// Extra wait before RunActions asks for a Unity rewarded ad; the settings never set it,
          /// so it keeps its inspector value.
          /// </summary>
          public int LF_Delay;

          /// <summary>
          /// Show the matching popup on every Nth visit. The values come from the PopupInPages
          /// element and must not be zero, because each is used as a modulo divisor.
          /// </summary>
          public int levelsPopup;
          public int upgradePopup;
          public int discountPopup;



          /// <summary>
          /// Read from the BundleID element; RatePopup appends it to the store URL.
          /// </summary>
          public string bundleIdentifier;



          //Velmetor games Logo Reference
          [HideInInspector]
          public string DownloadGameImgUrl;
          [HideInInspector]
          public string DownloadImgLink;
          //End
          public bool IsVelmetorGames;
          public GameObject CompanyLogo;
          public Sprite VelmetorGamesLogo;
          public Sprite FenroTorLogo;
          /// <summary>
          /// Pages that other scripts report to RunActions; each one selects a different set of ads
          /// and popups.
          /// </summary>
          public enum Pagetype
          {
                    menu,
                    levelselection,
                    upgrade,
                    playarea,
                    levelcomplete,
                    levelfail,
          };
          public GameObject RewardsPopup,MoreGamesPopup;
          public GameObject RatePopup,SharePopup;
          public GameObject welcomeBonusPopup;
          public int levelSelectionCount;
          public int upgradeCount;
          public int SessionCount;
          public Pagetype pagetype;
          public string admobID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
          private InterstitialAd interstitial;
          
          
          // No level matches until the settings are read.
          float[] RateData = new float[2];
          /// <summary>
          /// Levels that open the share popup after a level ends; replaced by the numbers parsed
          /// from ShareLevelNum.
          /// </summary>
          float[] ShareData = new float[2];
          /// <summary>
          /// Level passed to the latest RunActions call, kept for the delayed
          /// ShowRateAndsharePopup.
          /// </summary>
          int levelNumber;


          /// <summary>
          /// Message handed to showToast through a field, because the Java runnable takes no
          /// arguments.
          /// </summary>
          string toastString;
          string input;
          //===================================
          //ASsigning Java code
          AndroidJavaObject currentActivity;
          /// <summary>
          /// JNI handles that only InitialiseToast creates, and only on Android; on other platforms
          /// they stay null.
          /// </summary>
          AndroidJavaClass UnityPlayer;
          AndroidJavaObject context;
          //===================================
          void Awake()
          {
                    // The instance is published before the download starts, so the coroutine and
                    // other scripts' Start methods can reach it.
                    mee = this;
                    // The coroutine runs up to its first yield now and resumes after the download,
                    // by which time Start has already set showAdFirstTime.
                    StartCoroutine("DownloadXmlFromServer");
          }
          // Use this for initialization
          void Start()
          {
                    // Must be true before InitalizeAllAds makes the first interstitial request, so
                    // that request opens the ad gate at once.
                    showAdFirstTime = true;
                    Debug.Log("start adscript");
                    // Invoke takes seconds; with the default of 2, the scene loads at 2 s and the
                    // menu ad check runs at 2.5 s.
                    Invoke("LoadNextScene", LoadNextSceneInDelay);
                    Invoke("MenuAdActive", LoadNextSceneInDelay + 0.5f);
                    InitialiseToast();
                    SetCompanyLogo();
                    Debug.LogError("Total coins you have is::" + GameEnums.TotalCoins);
          }
          /// <summary>
          /// Runs only after the settings are parsed, so AdsActive, AdtoAdDelay and the ad IDs hold
          /// their downloaded values. The interstitial is requested before admobTimer is set, but
          /// the first request does not start Timer because showAdFirstTime is still true.
          /// </summary>
          void InitalizeAllAds()
          {
                    RequestInterstitialAds();
                    admobTimer = AdtoAdDelay;
                    Advertisement.Initialize(UnityID);
                    // RewardBasedVideoAd.Instance is a single shared object from the ads plugin;
                    // every later request reloads this same object.
                    mee.rewardBasedVideo = RewardBasedVideoAd.Instance;
                    mee.RequestRewardVideoAds();
          }

          /// <summary>
          /// The inspector flag picks one of the two logo sprites and sizes the logo to match:
          /// 700x300 or 700x400.
          /// </summary>
          void SetCompanyLogo()
          {
                    if(IsVelmetorGames)
                    {
                              CompanyLogo.GetComponent<Image>().sprite = VelmetorGamesLogo;
                              CompanyLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 300);
                    }
                    else
                    {
                              CompanyLogo.GetComponent<Image>().sprite = FenroTorLogo;
                              CompanyLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 400);
                    }
          }
          //*********************************************************
          ////  Common  Functions for All Ad Popups
          //**********************************************************
          void MenuAdActive()
          {
                    // Needs a network connection and AdsActive equal to 1; if the settings have
                    // not arrived yet, AdsActive still holds its inspector value.
                    if (Application.internetReachability != NetworkReachability.NotReachable && AdsActive==1)
                    {
                              MenuAdPopup.SetActive(true);
                    }
          }

          /// <summary>
          /// Opens the downloaded link and closes the popup, but skips the discount check that
          /// Close_MenuAd performs.
          /// </summary>
          public void MenuAdClicked()
          {
                    Application.OpenURL(MenuAdImageLink);
                    MenuAdPopup.SetActive(false);
          }
          public void Close_MenuAd()
          {
                    MenuAdPopup.SetActive(false);
                    // Each close of the menu ad counts as one session toward the discount popup.
                    // Once the counter is above zero, later launches no longer show the welcome
                    // bonus popup.
                    ShowDiscountPopup();

          }

          void Update()
          {
                    // On Android the back button reports KeyCode.Escape, so it opens the exit
                    // popup too.
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                              Debug.Log("escape");
                              exitPopUp.SetActive(true);
                    }


          }
          //*********COMMON FUNTIONS FOR ADMOB ADSA *************
          public void ShowAdMobAd() //  Admob timer ads  
          {

                    // Three gates: the no-ads flag is not "true", the interstitial countdown has
                    // finished, and ads are enabled. The ad itself is attempted LC_delay seconds
                    // later.
                    if (GameEnums.NoAds != "true" && istimerShowAd && AdsActive==1)
                    {
                              Invoke("ShowAdWithDelay",LC_delay);
                    }
          }
          void ShowAdWithDelay()
          {
                    // If the interstitial has not loaded, a toast reports the gate state and this
                    // method requests nothing new.
                    if (interstitial.IsLoaded())
                    {
                              interstitial.Show();
                              Debug.Log("No ads Not Purchased .. show ad__");
                              // The next interstitial is requested 3 s later. Because
                              // showAdFirstTime is cleared here, that request starts Timer, so
                              // with AdtoAdDelay 30 the gate reopens about 30 s after the request.
                              Invoke("RequestInterstitialAds", 3f);
                              Debug.LogError("SHOW AD");
                              showAdFirstTime = false;
                              Debug.Log("firsttime:" + showAdFirstTime);
                    }
                    else
                    {
                              ShowToastMessage("no ad shown because timer is::" + istimerShowAd + " Ads Purchased::" + GameEnums.NoAds);
                    }
          }

          //------------------------------------------------------------------
          //*******************ADMOB****************************************
          void RequestInterstitialAds() // Show periodically 
          {
                    // A new InterstitialAd replaces the previous one, which is destroyed, on every request.
                    if (interstitial != null)
                    {
                              interstitial.Destroy();
                    }
                    // Each call builds a new ad object for the admobID unit and loads it with a
                    // plain request.
                    interstitial = new InterstitialAd(admobID);
                    AdRequest request = new AdRequest.Builder().Build();
                    interstitial.OnAdClosed += Interstitial_OnAdClosed;
                    interstitial.LoadAd(request);
                    Debug.LogError("ad requested");
                    // After the first shown ad, every request starts the countdown; before that,
                    // the gate opens at once, so the first interstitial needs no wait.
                    if (!showAdFirstTime)
                    {
                              Debug.Log("firsttime:" + showAdFirstTime);
                              StartCoroutine("Timer");
                    }
                    else
                    {
                              Debug.Log("firsttime:" + showAdFirstTime);
                              istimerShowAd = true;
                    }
          }

          /// <summary>
          /// Attached to every interstitial, but it does nothing when one closes.
          /// </summary>
          private void Interstitial_OnAdClosed(object sender, System.EventArgs e)
          {
          }

          void LoadNextScene()
          {
                    Debug.Log("Load Menu");
                    SceneManager.LoadScene(NextSceneToLoad);
          }
          //*******************END ADMOB ********************************


          //**************ADMOB REWARDED VIDEO ***********************************
          void RequestRewardVideoAds()
          {
                    AdRequest request = new AdRequest.Builder().Build();
                    // Loads into the shared rewarded object, using the AdmobRewardAppId field as
                    // the ad unit ID.
                    mee.rewardBasedVideo.LoadAd(request, AdmobRewardAppId);
          }
          //admob reward based video ads
          public void ShowAdmobRewardedAd()
          {
                    // Shows only when ads are enabled and a rewarded video has loaded, then
                    // requests a new one 2 s later; nothing here grants a reward.
                    if (AdsActive == 1)
                    {
                              if (rewardBasedVideo.IsLoaded())
                              {
                                        rewardBasedVideo.Show();
                                        Debug.LogError("Show rewarded ad");
                                        Invoke("RequestRewardVideoAds", 2f);

                              }
                    }
                    else
                    {
                              Debug.LogError("Ad is not shown");
                    }
          }

          // Coroutine to starts timer
          IEnumerator Timer()
          {
                    // Each run waits one second, then either stops or starts a fresh copy of
                    // itself, so the chain ticks once per second. Example: AdtoAdDelay 3 counts
                    // down 2, 1, 0, and the gate opens about 3 s after the chain starts;
                    // istimerShowAd turns false only at the first tick.
                    yield return new WaitForSeconds(1f);
                    admobTimer--;
                    if (admobTimer <= 0)
                    {
                              istimerShowAd = true;
                              admobTimer = AdtoAdDelay;
                              StopCoroutine("Timer");
                              Debug.Log("timer stop::");
                    }
                    else
                    {
                              StartCoroutine("Timer");
                              istimerShowAd = false;
                    }
          }


          //***********Unity ads codes ********************8
          public void ShowUnityRewardedAd()
          {
                    // Only AdsActive is checked here, unlike ShowAdMobAd; the ad is attempted
                    // LC_delay seconds later.
                    if(AdsActive==1)
                    {
                              Invoke("ShowUnityAdWithDelay",LC_delay);
                    }
          }
          void ShowUnityAdWithDelay()
          {
                    // Shows the "rewardedVideo" placement if the Unity Ads SDK reports that it is
                    // ready; otherwise the call does nothing.
                    if (Advertisement.IsReady())
                    {
                              Advertisement.Show("rewardedVideo", new ShowOptions()
                              {
                                        resultCallback = HandleAdResult,
                              });
                    }
          }


          /// <summary>
          /// Only logs the outcome; none of the three results changes coins or any other state.
          /// </summary>
          void HandleAdResult(ShowResult result)
          {
                    switch (result)
                    {
                              case ShowResult.Finished:
                                        Debug.Log("Video Watched Fully");
                                        break;
                              case ShowResult.Skipped:
                                        //give no reward if skipped
                                        Debug.Log("skipped ");
                                        break;
                              case ShowResult.Failed:
                                        Debug.Log("failed to launch ad");
                                        break;
                    }
          }
          //************************************************
          public void RunActions(Pagetype pagetype,int lvlNum)
          {
                    // The pagetype parameter hides the field of the same name, which this method
                    // leaves unchanged; lvlNum is stored for the later rate and share check.
                    levelNumber = lvlNum;

                    if(pagetype==Pagetype.menu)
                    {
                              Debug.Log("runactions::" + pagetype);
                              RewardsPopup.SetActive(true);
                    }
                    else if(pagetype==Pagetype.levelselection)
                    {
                              int count = 0;
                              Debug.LogError("COUNT IS::" + count);
                              if (count==0)
                              {
                                        // The rewarded ad appears after LF_Delay plus LC_delay
                                        // seconds, because ShowUnityRewardedAd waits again; with 2
                                        // and 3 that is 5 s.
                                        Invoke("ShowUnityRewardedAd", LF_Delay);
                              }
                              else
                              {
                                        Invoke("ShowUnityRewardedAd", LF_Delay);
                                        Debug.LogError("Show Unity Ad");
                              }
                              // Counts this visit toward the unlock-all-levels popup, then shows
                              // the rewards popup.
                              ShowUnlockAllLevelsPopup();
                              RewardsPopup.SetActive(true);
                    }
                    else if (pagetype == Pagetype.upgrade)
                    {
                              RewardsPopup.SetActive(true);
                              // Counts this visit toward the unlock-all-upgrades popup.
                              ShowUnlockAllCarsPopup();
                    }
                    else if (pagetype == Pagetype.playarea)
                    {
                              RewardsPopup.SetActive(false);
                    }
                    else if (pagetype == Pagetype.levelcomplete||pagetype==Pagetype.levelfail)
                    {

                              int count = 0;
                              Debug.LogError("COUNT IS::" + count);
                              if (count == 0)
                              {
                                        Invoke("ShowUnityRewardedAd", LF_Delay);
                                        Debug.LogError("Show  lc or lf Admob Ad");
                              }
                              else
                              {
                                        Invoke("ShowUnityRewardedAd", LF_Delay);
                                        Debug.LogError("Show Unity Ad");
                              }
                              // The rate and share check runs 1 s later with the levelNumber
                              // stored above, after both completed and failed levels.
                              Invoke("ShowRateAndsharePopup", 1f);
                              
                    }
          }
          void ShowRateAndsharePopup()
          {
                    Debug.Log("Level  number for rating is:" + levelNumber + "ratedata numberis::" + RateData[0] + RateData[1]);
                    // Compares the integer level with float values from the settings. Example:
                    // RateLevelNum "3 7" gives RateData {3, 7}, so the rate popup opens after
                    // level 3 or 7; a level in both lists opens both popups.
                    if (levelNumber==RateData[0]||levelNumber==RateData[1])
                    {
                              RatePopup.SetActive(true);
                    }
                    if (levelNumber==ShareData[0]||levelNumber==ShareData[1])
                    {
                              SharePopup.SetActive(true);
                    }

          }

          IEnumerator DownloadXmlFromServer()
          {
                    // Waits for the XMLLink download to finish; GetXmlData then reads the finished
                    // request.
                    www = new WWW(XMLLink);
                    yield return www;

                    GetXmlData();
                    // Ads are set up even when the download failed, using whatever the fields
                    // already hold. An exception in GetXmlData ends this coroutine, so this call
                    // and the welcome check are then skipped.
                    InitalizeAllAds();
                    // A discount counter of 0 means the menu ad has never been closed, so the
                    // welcome bonus popup keeps appearing until that first close.
                    if (PlayerPrefs.GetInt(discountPopupCount) == 0)
                    {
                              welcomeBonusPopup.SetActive(true);
                    }
          }
          void GetXmlData()
          {
                    newXmlText = www.text;

                    Debug.Log("++++++" + www.text);
                    // After a failed download nothing below runs, and every setting keeps its
                    // previous value.
                    if (www.isDone && string.IsNullOrEmpty(www.error))
                    {
                              Debug.Log("xml is saved");


                              //******************save downloaded data to LOCAL FILE START**********
                              if (File.Exists(Application.persistentDataPath))
                              {
                                        File.Delete(Application.persistentDataPath);
                              }

                              string path = System.IO.Path.Combine(Application.persistentDataPath, "OilTankerSim.xml");
                              // The text is written to a local file, and each section below
                              // reloads that file into its own XmlDocument.
                              File.WriteAllText(path, newXmlText);
                              /// Reads data from local file

                              XmlDocument xmldoc1 = new XmlDocument();
                              // A null resolver keeps the parser from fetching external resources
                              // such as DTDs.
                              xmldoc1.XmlResolver = null;
                              xmldoc1.Load(path);

                              string FormatNode1 = "FenroTor/MenuAd";
                              // SelectSingleNode returns null when the element is missing, and the
                              // Attributes access then throws, so every later setting stays
                              // unread.
                              XmlNode childNode1 = xmldoc1.SelectSingleNode(FormatNode1);
                              Debug.Log("childNode.Count   :" + childNode1);

                              MenuAdImageUrl = childNode1.Attributes.GetNamedItem("MenuAdImageurl").Value;
                              MenuAdImageLink = childNode1.Attributes.GetNamedItem("MenuAdImgLink").Value;
                              Debug.Log("Menu Ad Image URl::::" + MenuAdImageUrl);
                              // The image downloads on its own; the sprite is swapped in whenever
                              // it arrives.
                              StartCoroutine(downLoadMenuAdImg(MenuAdImageUrl));

                              // SETING AD ID
                              XmlDocument xmldoc2 = new XmlDocument();
                              xmldoc2.XmlResolver = null;
                              xmldoc2.Load(path);

                              string FormatNode2 = "FenroTor/AdId_Details";
                              XmlNode childNode2 = xmldoc2.SelectSingleNode(FormatNode2);

                              // int.Parse throws on non-numeric text, with the same effect as a
                              // missing element.
                              AdsActive= int.Parse(childNode2.Attributes.GetNamedItem("AdsActive").Value);
                              AdtoAdDelay = int.Parse(childNode2.Attributes.GetNamedItem("adDelay").Value);
                              LC_delay = int.Parse(childNode2.Attributes.GetNamedItem("LC_Delay").Value);


                              //Setting Game name
                              XmlDocument xmldoc3 = new XmlDocument();
                              xmldoc3.XmlResolver = null;
                              xmldoc3.Load(path);
                              string FormatNode3 = "FenroTor/GameName";
                              XmlNode childNode3 = xmldoc3.SelectSingleNode(FormatNode3);
                              GameName = childNode3.Attributes.GetNamedItem("gameName").Value;


                              //Setting bundle Identifier
                              XmlDocument xmldoc4 = new XmlDocument();
                              xmldoc4.XmlResolver = null;
                              xmldoc4.Load(path);
                              string FormatNode4 = "FenroTor/BundleID";
                              XmlNode childNode4 = xmldoc4.SelectSingleNode(FormatNode4);
                              bundleIdentifier = childNode4.Attributes.GetNamedItem("bundleID").Value;

                              //Setting Rate Info
                              XmlDocument xmldoc5 = new XmlDocument();
                              xmldoc5.XmlResolver = null;
                              xmldoc5.Load(path);
                              string FormatNode5 = "FenroTor/RateUs";
                              XmlNode childNode5 = xmldoc5.SelectSingleNode(FormatNode5);
                              RateLevelNum = childNode5.Attributes.GetNamedItem("RateLevelNum").Value;
                              RateDescriptionText = childNode5.Attributes.GetNamedItem("RateDescription").Value;

                              // Splits on single spaces, so "3 7" becomes {3, 7}. Fewer than two
                              // numbers makes the index on the next line throw, and numbers after
                              // the second are ignored by ShowRateAndsharePopup.
                              RateData = Array.ConvertAll(RateLevelNum.Split(' '), float.Parse);
                              float one = RateData[0];
                              float two = RateData[1];
                              Debug.LogError("Rate At Level Num::" + one);
                              Debug.LogError("Rate At Level Num::" + two);

                              //Setting Share Info
                              XmlDocument xmldoc6 = new XmlDocument();
                              xmldoc6.XmlResolver = null;
                              xmldoc6.Load(path);
                              string FormatNode6 = "FenroTor/ShareUs";
                              XmlNode childNode6 = xmldoc6.SelectSingleNode(FormatNode6);
                              ShareLevelNum = childNode6.Attributes.GetNamedItem("ShareLevelNum").Value;
                              ShareDescriptionText = childNode6.Attributes.GetNamedItem("ShareDescription").Value;

                              // Same space-separated format as RateLevelNum, with the same need
                              // for at least two numbers.
                              ShareData = Array.ConvertAll(ShareLevelNum.Split(' '), float.Parse);
                              float oneShare = ShareData[0];
                              float twoShare = ShareData[1];
                              Debug.LogError("Share At Level Num::" + oneShare);
                              Debug.LogError("Share At Level Num::" + twoShare);

                              XmlDocument xmldoc7 = new XmlDocument();
                              xmldoc7.XmlResolver = null;
                              xmldoc7.Load(path);
                              string FormatNode7 = "FenroTor/ExitAd";
                              XmlNode childNode7 = xmldoc7.SelectSingleNode(FormatNode7);
                              ExitAdImageUrl = childNode7.Attributes.GetNamedItem("ExitAdImageurl").Value;
                              ExitAdImageLink = childNode7.Attributes.GetNamedItem("ExitAdImgLink").Value;
                              StartCoroutine(downLoadExitAdImg(ExitAdImageUrl));

                              XmlDocument xmldoc8 = new XmlDocument();
                              xmldoc8.XmlResolver = null;
                              xmldoc8.Load(path);
                              string FormatNode8 = "FenroTor/PopupInPages";
                              XmlNode childNode8 = xmldoc8.SelectSingleNode(FormatNode8);
                              // Every-Nth-visit intervals for the two unlock popups and the
                              // discount popup.
                              levelsPopup = int.Parse(childNode8.Attributes.GetNamedItem("UnlockAllLevelsPopup").Value);
                              upgradePopup = int.Parse(childNode8.Attributes.GetNamedItem("UnlockAllCarsPopup").Value);
                              discountPopup = int.Parse(childNode8.Attributes.GetNamedItem("DiscountPopup").Value);
                    }

          }
          //Coroutine for downloading image 
          IEnumerator downLoadMenuAdImg(string url)
          {
                    WWW data = new WWW(url);
                    yield return data;
                    Texture2D txt = data.texture;
                    // The sprite covers the whole texture, with its pivot at the bottom-left
                    // corner.
                    Sprite spr = Sprite.Create(txt, new Rect(0, 0, txt.width, txt.height), Vector2.zero);
                    MenuAdIage.GetComponent<Image>().sprite = spr;
          }
          //Coroutine for downloading image 
          IEnumerator downLoadExitAdImg(string url)
          {
                    WWW data = new WWW(url);
                    yield return data;
                    Texture2D txt = data.texture;
                    Sprite spr = Sprite.Create(txt, new Rect(0, 0, txt.width, txt.height), Vector2.zero);
                    ExitAdImage.GetComponent<Image>().sprite = spr;
          }
          //Coroutine for downloading image for velmetor games
          IEnumerator downLoad_DownloadGame_Img(string url)
          {
                    WWW data = new WWW(url);
                    yield return data;
                    Texture2D txt = data.texture;
                    Sprite spr = Sprite.Create(txt, new Rect(0, 0, txt.width, txt.height), Vector2.zero);
                    DownloadGameImage.GetComponent<Image>().sprite = spr;
          }
          void InitialiseToast()
          {
                    // The toast handles exist only on Android; on other platforms currentActivity
                    // stays null, and showToastOnUiThread throws when it calls into it.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                              UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                              currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                              context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
                    }


          }
          public void showToastOnUiThread(string toastString)
          {
                    this.toastString = toastString;
                    // Android toasts must be created on the UI thread, so showToast is posted
                    // there. It reads toastString when it runs, so a second message sent before
                    // then replaces the first.
                    currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(showToast));
          }
          public void showToast()
          {
                    Debug.Log(this + ": Running on UI thread");
                    AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
                    AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
                    // Builds a short-duration Toast with the application context.
                    AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));
                    toast.Call("show");


          }
          public void ShowToastMessage(string msg)
          {
                    // Other scripts, such as the promo button, show messages through this wrapper.
                    showToastOnUiThread(msg);
          }

          public void ShareFB()
          {
                    FacebookManager.mee.FBShare();
          }
          public void ShowUnlockAllLevelsPopup()
          {
                    // The counter persists across launches and each call adds one. With
                    // levelsPopup 3 the popup shows on visits 3, 6 and 9, and only while
                    // GameEnums.UnlockAllLevelsPopup is 0; a zero levelsPopup makes the modulo
                    // throw.
                    levelSelectionCount = PlayerPrefs.GetInt(unlockalllevelsPopupCount) + 1;
                    PlayerPrefs.SetInt(unlockalllevelsPopupCount, levelSelectionCount);
                    if (levelSelectionCount % levelsPopup == 0 && GameEnums.UnlockAllLevelsPopup==0)
                    {
                              UnlockAllLevelsPopup.SetActive(true);
                    }
          }
          public void ShowUnlockAllCarsPopup()
          {
                    upgradeCount = PlayerPrefs.GetInt(unlockallupgradesPopupCount) + 1;
                    PlayerPrefs.SetInt(unlockallupgradesPopupCount, upgradeCount);
                    // Same pattern as the levels popup, using upgradePopup and the upgrades flag.
                    if (upgradeCount % upgradePopup == 0 && GameEnums.UnlockAllUpgradesPopup==0)
                    {
                              UnlockAllUpgradesPopup.SetActive(true);
                    }
          }
          public void ShowDiscountPopup()
          {
                    SessionCount = PlayerPrefs.GetInt(discountPopupCount) + 1;
                    PlayerPrefs.SetInt(discountPopupCount, SessionCount);
                    // Counts menu ad closes; with discountPopup 2 the discount offer appears on
                    // every second close, and no purchase flag is checked.
                    if (SessionCount % discountPopup == 0)
                    {
                              DiscountPopup.SetActive(true);
                    }
          }
          public void ShowRewardsUI()
          {
                    RewardsPopup.SetActive(true);
          }
          public void HideRewardUI()
          {
                    RewardsPopup.SetActive(false);
          }
}
