/*
 * Loads and shows Google Mobile Ads interstitial and rewarded ads. Start initializes the SDK and
 * preloads one of each; each earned reward adds its amount to ActorManager.money, writes to the
 * PDA log text and loads the next rewarded ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;


public class AdsCoZ : MonoBehaviour
{
    private InterstitialAd interstitial;
    private RewardedAd rewardedAd;
    private string adInterId= "ca-app-pub-0000000000000000/0000000000";
    private string adRewardId = "ca-app-pub-0000000000000000/1111111111";

    // Start is called before the first frame update
    void Start()
    {
        MobileAds.Initialize(initStatus => { });

        RequestInterstitial();
        RequestReward();
         
    }
    public void RequestInterstitial() 
    {
        // Each call replaces the stored interstitial; ShowInter shows whichever object was stored
        // last.
        interstitial = new InterstitialAd(adInterId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    public void ShowInter() 
    {
        interstitial.Show();
    }
    public void RequestReward() 
    {
        // The handler is detached from the old ad before it is replaced, so the old ad can no
        // longer grant a reward through this component.
        if (rewardedAd != null)
        {
            rewardedAd.OnUserEarnedReward -= RewardedAd_OnUserEarnedReward;
        }

        rewardedAd = new RewardedAd(adRewardId);
        rewardedAd.OnUserEarnedReward += RewardedAd_OnUserEarnedReward;
        AdRequest request = new AdRequest.Builder().Build();
        rewardedAd.LoadAd(request);

    }
    public void ShowReward() 
    {

        // If the ad hasn't finished loading, the call does nothing and no reward is given.
        if (rewardedAd.IsLoaded())
        {
            rewardedAd.Show();
        }
    }
    private void RewardedAd_OnUserEarnedReward(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
        // The reward amount is truncated to int before it is added.
        GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().money += (int)amount;
        GameObject.Find("txt_log_pda").GetComponent<Text>().text = "ПОЛУЧЕНО 500 RU";

        //тут выдача награды
        RequestReward();
    }
    private void OnDestroy()
    {
        // Detaching here stops the current ad from calling into a destroyed component.
        rewardedAd.OnUserEarnedReward -= RewardedAd_OnUserEarnedReward;
    }



}
