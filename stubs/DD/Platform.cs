// Plain stand-ins for the platform services that the DD framework wraps (ads, the store, message
// boxes, share sheets and store pages). Nothing is shown or bought: each prints what it would do.
using System;
using UnityEngine;

namespace DD
{
    /// <summary>
    /// Ads stand-in: no banner or page ad is ever on screen, a reward ad reports itself watched, and
    /// the remove-ads flag is kept in PlayerPrefs.
    /// </summary>
    public sealed class DDAd
    {
        const string NoAdKey = "DDAd_NoAD";
        public static DDAd sInstance { get; } = new DDAd();

        public void BannerAdShow(bool show) => Console.WriteLine("[ad] banner requested");
        public void PageAdShow() => Console.WriteLine("[ad] page ad requested");
        public bool PageAdIsShowing() => false;
        public bool RewardAdIsShowing() => false;
        public bool SelfAdIsShowing() => false;

        public void RewardAdShow(Action<bool> onClosed)
        {
            Console.WriteLine("[ad] reward ad watched");
            onClosed(true);
        }

        public static bool IsNoAd() => PlayerPrefs.GetInt(NoAdKey, 0) == 1;

        public void SetBuyNoADSuccess(bool bought)
        {
            PlayerPrefs.SetInt(NoAdKey, bought ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>Store stand-in: every purchase answers unpaid, with an error text.</summary>
    public sealed class DDIap
    {
        public static DDIap sInstance { get; } = new DDIap();

        public void Buy(string itemId, Action<string, string> onResult)
        {
            Console.WriteLine("[store] buy " + itemId);
            onResult(itemId, "The store is not available: " + itemId + " was not paid.");
        }
    }

    public static class DDMsg
    {
        public static void msgBox(string text) => Console.WriteLine("[message] " + text);
    }

    public static class DDShare
    {
        public static void DoShareNative(string text) => Console.WriteLine("[open] share sheet");
    }

    public static class DDTwiter
    {
        public static void OpenTwitterPage() => Console.WriteLine("[open] Twitter page");
    }

    public static class DDFacebook
    {
        public static void OpenFacebookPage() => Console.WriteLine("[open] Facebook page");
    }

    public static class DDMoreApps
    {
        public static void Open() => Console.WriteLine("[open] more apps page");
    }

    public static class DDReview
    {
        public static void Review评论评星() => Console.WriteLine("[open] store review page");
    }
}
