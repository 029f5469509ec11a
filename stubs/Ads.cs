// Stand-ins for the AdMob, AdColony, Chartboost and Unity Ads plug-ins: each call only logs what
// it was asked for. No ad service is contacted and no ad is shown.
using UnityEngine;

public static class AdColony
{
    public static void ShowVideoAd(string zoneID) { Debug.Log("AdColony: video ad for zone " + zoneID); }
}

public static class ADCAdManager
{
    public static string zoneID = "default";
}

public sealed class AdmobAd
{
    public enum BannerAdType { SmartBanner }
    public enum AdLayout { Bottom }

    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() { return instance; }

    public void LoadBannerAd(BannerAdType type, AdLayout layout) { Debug.Log("AdMob: load " + type + " banner at " + layout); }
    public void ShowBannerAd() { Debug.Log("AdMob: show banner"); }
    public void LoadInterstitialAd(bool showWhenLoaded) { Debug.Log("AdMob: load interstitial, show when loaded: " + showWhenLoaded); }
}

public static class UnityAdsHelper
{
    public static void ShowAd() { Debug.Log("Unity Ads: video ad"); }
}

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: cache interstitial at " + location); }
        /// <summary>
        /// Both calls here only log the location, unlike the Chartboost SDK, where caching fetches
        /// an interstitial and showing displays it.
        /// </summary>
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: show interstitial at " + location); }
    }
}
