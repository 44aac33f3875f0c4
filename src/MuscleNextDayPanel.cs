/*
 * Shows the accumulated fitness fund and lets the player claim it once a day has passed. The fund
 * is paid at face value, or doubled after a rewarded video. The claimable flag is set by the
 * day-passed event and cleared by a claim.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class MuscleNextDayPanel : UIBase<MuscleNextDayPanel>
{ 
    public static MuscleNextDayPanel Instance { get; set; }
    readonly string mGOMask = "mGOMask";
    readonly string mGOContent = "mGOContent";
    readonly string mTextAddValue = "mTextAddValue";
    readonly string mTextState = "mTextState";
    /// <summary>
    /// Held in memory only; it starts false each session until OnPassAtLastOneDay fires.
    /// </summary>
    bool isNextDay;
    void Awake()
    {
        Instance = this;
        BindUI();
        EventManager.OnPassAtLastOneDay.AddEventHandler(() => 
        {
            isNextDay = true;
        });
    }

    public override void ShowUI()
    {
        base.ShowUI();
        UpdateUI();
    }

    void UpdateUI()
    {
        if(isNextDay)
        {
            _Get<Text>(mTextState).text = "请您领取健身基金";
        }
        else
        {
            _Get<Text>(mTextState).text = "明日登录可领取健身基金，无需看广告";
        }
        _Get<Text>(mTextAddValue).text = "健身基金累计:" + GlobalData.I_JiLeiMoneyCount+"钞票";
    }

    void OnClickGetNow()
    {
        if (!isNextDay)
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip($"明日登录可领取健身基金", TipType.MessageTip);
            return;
        }
        GetReward(1);
    }
    void OnClickGetVideo()
    {
        if (!isNextDay)
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip($"明日登录可领取健身基金", TipType.MessageTip);
            return;
        }
        // The callback is registered before the ad runs. In the editor, or with the TestState pref
        // set to 1, it fires at once and is cleared, skipping the ad.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () => GetReward(2);
        if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
            return;
        }
        MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击健身基金翻倍视频");
    }
    /// <summary>
    /// The multiplier is 1 for a plain claim and 2 after the video, so a fund of 50 pays 50 or 100;
    /// the fund then resets to 0.
    /// </summary>
    void GetReward(int value)
    {
        GlobalData.I_MoneyCount += GlobalData.I_JiLeiMoneyCount * value;
        SuccessfulPanel.Instance.ShowUI("获得钞票", "+"+GlobalData.I_JiLeiMoneyCount * value, SuccessfulPanel.Instance.moneySprite);
        GlobalData.I_JiLeiMoneyCount = 0;
        isNextDay = false;
        UpdateUI();
    }
}
