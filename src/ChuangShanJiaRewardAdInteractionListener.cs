/*
 * Receives reward video ad events for one ad and logs each one with the ad ID from its AdInfo. On
 * a verified reward result it runs VideoAdController's pending onRewardVideoComplete callback, such
 * as the one AutoClickPanel sets, and on any result clears it. It then asks for the next reward ad
 * to be loaded.
 */
using ByteDance.Union;
using UnityEngine;

/// <summary>
/// 穿山甲激励视频广告回调
/// </summary>
public sealed class ChuangShanJiaRewardAdInteractionListener : IRewardAdInteractionListener
{
    private VideoAdController video;
    private AdInfo mAdInfo;

    public ChuangShanJiaRewardAdInteractionListener(VideoAdController video, AdInfo adInfo)
    {
        this.video = video;
        mAdInfo = adInfo;
    }

    public void OnAdShow()
    {
        Debug.Log("展示广告 id:" + mAdInfo.adID);
    }

    public void OnAdVideoBarClick()
    {
        Debug.Log("rewardVideoAd bar click");
    }

    public void OnAdClose()
    {
        Debug.Log("穿山甲广告关闭 id:" + mAdInfo.adID);
    }

    public void OnVideoComplete()
    {
        Debug.Log("穿山甲播放视频完成--完成id:" + mAdInfo.adID);
    }

    public void OnVideoError()
    {
        Debug.LogError("穿山甲播放视频完成--错误id:" + mAdInfo.adID);
    }

    public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        Debug.LogError("穿山甲激励视频结果 verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
        // The callback runs only for a verified reward; a false result shows a tip instead.
        if (rewardVerify)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
        }
        // Clearing the callback keeps it from firing again for a later ad.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        MonoSingleton<VideoAdController>.Instance.LoadRewardAds();
        if (rewardVerify)
        {
            Debug.Log("满足奖励视频条件");
        }
        else
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip("未达到广告奖励目的", TipType.MessageTip);
        }
    }
}
