// Stand-in for the ad network plug-in (ConsoliAds and its two helper classes). There are no ads
// here: each request is recorded, and a rewarded video counts as watched at once.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    /// <summary>What the game asked of the ad network, in order.</summary>
    public static readonly List<string> Asked = new List<string>();

    public static event Action onRewardedVideoAdShownEvent;

    public void LogScreen(string screen) => Asked.Add("screen " + screen);

    internal static void ShowRewardedVideo()
    {
        Asked.Add("rewarded video");
        onRewardedVideoAdShownEvent?.Invoke();
    }

    internal static void Reset()
    {
        Asked.Clear();
        onRewardedVideoAdShownEvent = null;
    }
}

public static class ConsoliGSSUtills
{
    public static void showBanner() => ConsoliAds.Asked.Add("banner");
    public static void showAd(int placement) => ConsoliAds.Asked.Add("ad " + placement);
    public static void showExitAd() => ConsoliAds.Asked.Add("exit ad");
    public static void showRewardedVideo() => ConsoliAds.ShowRewardedVideo();
    public static void removeAds() => ConsoliAds.Asked.Add("ads removed");
}

public static class ConsoliPELDERIXUtills
{
    public static void showBanner() => ConsoliAds.Asked.Add("banner");
    public static void hideBanner() => ConsoliAds.Asked.Add("hide banner");
    public static void showAd(int placement) => ConsoliAds.Asked.Add("ad " + placement);
    public static void showExitAd() => ConsoliAds.Asked.Add("exit ad");
    public static void showRewardedVideo() => ConsoliAds.ShowRewardedVideo();
    public static void logScreen(string screen) => ConsoliAds.Asked.Add("screen " + screen);
}
