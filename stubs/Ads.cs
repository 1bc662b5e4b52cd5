// Stand-in for the ad service (GoogleMobileAds.Api, GoogleMobileAds.Common). No network: LoadAd
// makes an ad loaded at once; Show on an interstitial prints that it was shown; Show on a loaded
// rewarded ad raises OnUserEarnedReward once with the reward of the ad-unit setting below.
//
// Ad-unit setting: every rewarded ad unit pays AdUnitSettings.RewardAmount of type
// AdUnitSettings.RewardType - 500 of type "RU".
using System;

namespace GoogleMobileAds.Common
{
    public static class AdUnitSettings
    {
        public static double RewardAmount = 500;
        public static string RewardType = "RU";
    }
}

namespace GoogleMobileAds.Api
{
    public class InitializationStatus
    {
    }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            initCompleteAction(new InitializationStatus());
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    // What both kinds of ad share: loading at once, and showing a loaded ad only once.
    public abstract class LoadedAd
    {
        protected readonly string adUnitId;
        bool loaded;

        protected LoadedAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        protected bool TakeLoaded()
        {
            bool was = loaded;
            loaded = false;
            return was;
        }
    }

    public class InterstitialAd : LoadedAd
    {
        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public void Show()
        {
            if (TakeLoaded())
                UnityEngine.EngineHost.Print("ad: interstitial " + adUnitId + " shown");
        }
    }

    public class RewardedAd : LoadedAd
    {
        public event EventHandler<Reward> OnUserEarnedReward;

        public RewardedAd(string adUnitId) : base(adUnitId)
        {
        }

        public void Show()
        {
            if (!TakeLoaded())
                return;
            UnityEngine.EngineHost.Print("ad: rewarded " + adUnitId + " watched");
            Reward reward = new Reward { Type = Common.AdUnitSettings.RewardType, Amount = Common.AdUnitSettings.RewardAmount };
            if (OnUserEarnedReward != null)
                OnUserEarnedReward(this, reward);
        }
    }
}
