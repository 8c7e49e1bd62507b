// Stand-in for the Appodeal ad SDK. No ad network can be reached: initialize and cache mark the
// ad types given loaded at once and a loaded type stays loaded; a loaded banner (4) serves the
// bottom banner (8); show prints the ad and calls the listeners as a shown and closed ad would.
using System;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int VIDEO = 2;
        public const int REWARDED_VIDEO = 128;

        static int loaded;
        static IInterstitialAdListener interstitialListener;
        static IVideoAdListener videoListener;
        static IRewardedVideoAdListener rewardedVideoListener;

        public static void initialize(string appKey, int adTypes) { loaded |= adTypes; Debug.Log("Appodeal: initialized for ad types " + adTypes); }
        public static void setInterstitialCallbacks(IInterstitialAdListener listener) { interstitialListener = listener; }
        public static void setVideoCallbacks(IVideoAdListener listener) { videoListener = listener; }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedVideoListener = listener; }

        public static void cache(int adTypes)
        {
            loaded |= adTypes;
            if ((adTypes & INTERSTITIAL) != 0 && interstitialListener != null) interstitialListener.onInterstitialLoaded();
            if ((adTypes & VIDEO) != 0 && videoListener != null) videoListener.onVideoLoaded();
            if ((adTypes & REWARDED_VIDEO) != 0 && rewardedVideoListener != null) rewardedVideoListener.onRewardedVideoLoaded();
        }

        public static bool isLoaded(int adTypes) { return (((loaded & 4) != 0 ? loaded | 8 : loaded) & adTypes) == adTypes; }

        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) return false;
            Debug.Log("Appodeal: showing ad type " + adTypes);
            if (adTypes == INTERSTITIAL && interstitialListener != null)
            {
                interstitialListener.onInterstitialShown();
                interstitialListener.onInterstitialClosed();
            }
            else if (adTypes == VIDEO && videoListener != null)
            {
                videoListener.onVideoShown();
                videoListener.onVideoFinished();
                videoListener.onVideoClosed();
            }
            else if (adTypes == REWARDED_VIDEO && rewardedVideoListener != null)
            {
                rewardedVideoListener.onRewardedVideoShown();
                // The reward of 100 "Balloons" is fixed here; the real SDK reports the amount and
                // name set for the placement.
                rewardedVideoListener.onRewardedVideoFinished(100, "Balloons");
                rewardedVideoListener.onRewardedVideoClosed();
            }
            return true;
        }

        /// <summary>
        /// This only logs, unlike the real SDK, which hides a shown banner.
        /// </summary>
        public static void hide(int adTypes) { Debug.Log("Appodeal: hiding ad type " + adTypes); }
    }
}
