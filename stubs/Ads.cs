// Stand-ins for two ad services, Unity Ads and Google Mobile Ads: an ad is printed, never shown.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady() => initialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + placementId + " shown");
            // The result callback fires at once with Finished, inside Show. The real Unity Ads
            // service reports only after the ad ends.
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        /// <summary>Releases the ad: it can no longer show or report closing.</summary>
        public void Destroy()
        {
            loaded = false;
            OnAdClosed = null;
        }

        public void Show()
        {
            Debug.Log("AdMob: interstitial " + adUnitId + " shown");
            loaded = false;
            // OnAdClosed fires at once, inside Show. The real interstitial raises it only when the
            // user closes the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        string adUnitId;
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public void LoadAd(AdRequest request, string adUnitId) => this.adUnitId = adUnitId;
        public bool IsLoaded() => adUnitId != null;

        public void Show()
        {
            Debug.Log("AdMob: rewarded video " + adUnitId + " shown");
            adUnitId = null;
        }
    }
}
