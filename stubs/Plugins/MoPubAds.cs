// Stand-in for the MoPub ad service: no network and no real ads; it records and logs what was loaded and shown.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopCenter }

public static class MoPubAds
{
    public static string _interstitialOnGpEndId = "interstitial-on-game-end";
    public static string _interstitialOnExit = "interstitial-on-exit";
    public static string _bannerAdUnitId = "banner";
    public static readonly List<string> loaded = new List<string>(), shown = new List<string>();
    public static MoPubAdPosition? bannerPosition;
    public static bool bannerShown;

    public static void loadAd(string adUnitId)
    {
        loaded.Add(adUnitId);
        Debug.Log("Ad loaded: " + adUnitId);
    }

    // An interstitial that was not loaded is not shown.
    public static void showAd(string adUnitId)
    {
        if (!loaded.Contains(adUnitId))
            return;
        shown.Add(adUnitId);
        Debug.Log("Ad shown: " + adUnitId);
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        bannerPosition = position;
        Debug.Log("Banner " + adUnitId + " at " + position);
    }

    public static void showBanner()
    {
        bannerShown = true;
        Debug.Log("Banner shown");
    }
}
