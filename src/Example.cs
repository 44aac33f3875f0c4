/*
 * The reward video of the ad service. LoadExpressRewardAd asks for one ad ahead, which the
 * ChuangShanJia listeners keep and watch; ShowExpressRewardAd plays the loaded ad, and its reward
 * callback runs VideoAdController's pending reward and loads the next ad. Also the script of the
 * ADExample scene.
 */
using ByteDance.Union;
using UnityEngine;

public class Example : MonoBehaviour
{
    private AdNative adNative;
    private readonly AdInfo adInfo = new AdInfo() { adID = SDKConfig.RewardVideo };

    public void LoadExpressRewardAd()
    {
        if (adInfo.rewardVideoAdCSJ != null)
        {
            Debug.Log("广告已经加载");
            return;
        }
        if (adNative == null)
        {
            adNative = SDK.CreateAdNative();
        }
        var slot = new AdSlot.Builder().SetCodeId(adInfo.adID).SetSupportDeepLink(true).SetImageAcceptedSize(SDKConfig.height, SDKConfig.width).SetUserID(SDKConfig.WeChatUserID).SetOrientation(AdOrientation.Vertical).Build();
        adNative.LoadRewardVideoAd(slot, new ChuangShanJiaRewardVideoAdListener(MonoSingleton<VideoAdController>.Instance, adInfo));
    }

    public void ShowExpressRewardAd()
    {
        RewardVideoAd ad = adInfo.rewardVideoAdCSJ;
        if (ad == null)
        {
            Debug.LogError("广告还没有加载好");
            LoadExpressRewardAd();
            return;
        }
        // Cleared first: the ad is spent, and its reward callback asks for the next one.
        adInfo.rewardVideoAdCSJ = null;
        ad.ShowRewardVideoAd();
    }
}
