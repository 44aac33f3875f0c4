/*
 * Handles the load callbacks of a rewarded video ad for one AdInfo. Errors are logged with that
 * AdInfo's ID. A loaded RewardVideoAd is stored on the AdInfo and given an interaction listener
 * built from the same controller and AdInfo.
 */
using ByteDance.Union;
using UnityEngine;

public class ChuangShanJiaRewardVideoAdListener : IRewardVideoAdListener
{
    VideoAdController mVideo;
    AdInfo mAdInfo;

    public void OnError(int code, string message)
    {
        Debug.LogError("广告ID:" + mAdInfo.adID + "||" +
                  "加载视频错误: " + "错误码:" + code + "错误信息: " + message);
    }

    public ChuangShanJiaRewardVideoAdListener(VideoAdController video,AdInfo adInfo)
    {
        this.mVideo = video;
        this.mAdInfo = adInfo;
    }

    public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
    {
        Debug.LogError("IOS 视频广告加载完毕了.");
    }

    public void OnRewardVideoAdLoad(RewardVideoAd ad)
    {
        Debug.LogError("Android 视频广告加载完毕了.");
        mAdInfo.rewardVideoAdCSJ = ad;
        ad.SetRewardAdInteractionListener(new ChuangShanJiaRewardAdInteractionListener(mVideo,mAdInfo));
    }

    public void OnRewardVideoCached()
    {
        // This guards against the cached callback arriving before OnRewardVideoAdLoad has stored
        // an ad, or after the express load, which stores none.
        if (mAdInfo.rewardVideoAdCSJ != null)
        {
            mAdInfo.rewardVideoAdCSJ.IsDownloaded = true;
        }
    }
}
