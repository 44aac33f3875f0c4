/*
 * Manages rewarded video ads across scenes. Outside the editor, Start waits until GameSetting
 * reports its settings loaded, then asks example to load an express reward ad. In the editor
 * nothing loads and startAdFinish is set at once. ShowRewardAd records where the request came from
 * and hands playback to example. LoadRewardAdCSJ builds an ad slot from an AdInfo and loads it
 * through the lazily created AdNative.
 */
using ByteDance.Union;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//广告信息
public class AdInfo
{
    //广告ID
    public string adID;
    //穿山甲广告组件
    public RewardVideoAd rewardVideoAdCSJ = null;
}
public class VideoAdController : MonoSingleton<VideoAdController>
{
    public Action onRewardVideoComplete;//视频播放完成要执行的委托

    private AdNative adNative;//广告组件

    //视频广告组件
    public Example example;

    AdInfo adInfo = null;

    /// <summary>
    /// Creates the AdNative once, but calls RequestPermissionIfNecessary on every access.
    /// </summary>
    private AdNative AdNative
    {
        get
        {
            if (adNative == null)
            {
                adNative = SDK.CreateAdNative();
            }
            //申请权限
            SDK.RequestPermissionIfNecessary();
            return adNative;
        }
    }

    public string currentAdShowName = "";

    //开始广告加载完成
    public bool startAdFinish = false;

    void Awake()
    {
        // Keeps the controller alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        //编辑器下不加载广告
        if (Application.isEditor)
        {
            startAdFinish = true;
            return;
        }

        StartCoroutine(BeginLoadAd());
    }

    IEnumerator BeginLoadAd()
    {
        // Loading is held back until GameSetting.LoadSettingFinish turns true, which is checked
        // every frame.
        yield return new WaitUntil(()=>MonoSingleton<GameSetting>.Instance.LoadSettingFinish);

        example.LoadExpressRewardAd();
    }

    //加载视频广告
    public void LoadRewardAds() {

        Debug.Log("一开始加载一个广告");
        if (!Application.isEditor)
        {
            // If example is unassigned, nothing is requested.
            if (example != null)
            {
                example.LoadExpressRewardAd();
            }
        }
        else
        {
            startAdFinish = true;
        }
        Debug.Log("一开始加载一个广告Finish");

    }

    //显示视频广告
    public void ShowRewardAd(string fromPlace = "") {

        // An empty fromPlace keeps the previous currentAdShowName.
        if (!string.IsNullOrEmpty(fromPlace))
        {
            currentAdShowName = fromPlace;
        }
        example.ShowExpressRewardAd();
    }

    private void LoadRewardAdCSJ(AdInfo adInfo)
    {
        //如果视频已加载，则不执行任何操作
        if (adInfo.rewardVideoAdCSJ != null)
        {
            Debug.LogError("广告已经加载");
            return;
        }
        // 创建新的广告视频组件实例
        var slot = new AdSlot.Builder().SetCodeId(adInfo.adID).SetSupportDeepLink(true).SetImageAcceptedSize(SDKConfig.height, SDKConfig.width).SetUserID("user123").SetOrientation(AdOrientation.Vertical).Build();

        this.AdNative.LoadRewardVideoAd(slot, new ChuangShanJiaRewardVideoAdListener(this, adInfo));
    }

   

    /// <summary>
    /// Listener for express reward ad loads; its callbacks only log and change no state.
    /// </summary>
    class ExpressRewardVideoAdListener : IRewardVideoAdListener
    {
        VideoAdController mVideo;
        AdInfo mAdInfo;

        public ExpressRewardVideoAdListener(VideoAdController video, AdInfo adInfo)
        {
            mVideo = video;
            mAdInfo = adInfo;
        }
        public void OnError(int code, string message)
        {
            Debug.LogError("广告ID:" + mAdInfo.adID + "||加载视频错误: 错误码:" + code + "错误信息: " + message);
        }


        /// <summary>
        /// 激励视频广告加载成功时的回调
        /// </summary>
        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            Debug.Log("OnRewardVideoAdLoad");
        }
        /// <summary>
        ///  模板激励视频广告加载成功时的回调
        /// </summary>
        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {
            Debug.LogError("IOS 视频广告加载完毕了.");
        }
        /// <summary>
        ///  激励视频广告缓存完成时的回调
        /// </summary>
        public void OnRewardVideoCached()
        {
            Debug.Log("OnExpressRewardVideoCached");
        }
       
    }
}
