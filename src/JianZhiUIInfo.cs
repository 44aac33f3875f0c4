/*
 * Shows one part-time job row and handles its buttons. InitInfo binds the row to a JianZhiData and
 * registers AutoPanelTime for per-second updates. AutoPanelTime counts RemainTime down and, at
 * zero, ends the job and refreshes JianZhiPanel. The first job starts directly; further concurrent
 * jobs need a confirmed reward video. The video button pays currentHour hours of reward once per
 * day, and both buttons share VideoAdController's single completion callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JianZhiUIInfo : UIBaseChild
{
    #region Variable Members
    private readonly string _mImgLogo = "_mImgLogo";
    private readonly string _mTextName = "_mTextName";
    private readonly string _mTextLevel = "_mTextLevel";
    private readonly string _mTextMoneyCount = "_mTextMoneyCount";
    private readonly string _mBtnWork = "_mBtnWork";
    private readonly string _mTextState = "_mTextState";
    private readonly string _mTextTime = "_mTextTime";
    private readonly string _mGOTime = "_mGOTime";
    private readonly string _mBtnToDayVideo = "_mBtnToDayVideo";

    private readonly string _mGOAction = "_mGOAction";
    private JianZhiData data;
    #endregion

    #region Init Functions
    public void InitInfo(JianZhiData _data)
    {
        BindUI();
        data = _data;
        _Get<Text>(_mTextName).text = data.Name;
        _Get<Text>(_mTextMoneyCount).text = data.Reward.ToString();
        _Get<Image>(_mImgLogo).sprite = Resources.Load<Sprite>(JianZhiPanel.Instance.logoPath + data.SpriteName);
        // Each job registers under its own Name + ID + "_AutoTime" key.
        TimerCenter.Instance.AddActionToSecondUpdate(data.Name + data.ID + "_AutoTime", AutoPanelTime);
        UpdateUI();
    }

    public void AutoPanelTime()
    {
        if (data.IsInCountTime == true)
        {
            // The postfix decrement shows the value before this tick: RemainTime 3661 displays
            // 01:01:01 and stores 3660. The hh format shows only the hours component (0–23).
            TimeSpan timeSpan = new TimeSpan(0, 0, data.RemainTime--);
            string text = timeSpan.ToString(@"hh\:mm\:ss");
            _Get<Text>(_mTextTime).text = text;
            if (data.RemainTime <= 0)
            {
                _Get<Text>(_mTextTime).text = "";
                MonoSingleton<JianZhiPanel>.Instance.NowWorkCount--;
                data.IsInCountTime = false;
                // UpdateUI recounts the active jobs from the flags, so the decrement above only
                // lasts until this refresh.
                MonoSingleton<JianZhiPanel>.Instance.UpdateUI();
            }
        }
    }


    public void UpdateUI()
    {
        // Reset to interactable first, because only the working branch disables it.
        _Get<Button>(_mBtnWork).interactable = true;
        _Get<GameObject>(_mGOTime).SetActive(data.IsInCountTime);
        _Get<GameObject>(_mGOAction).SetActive(data.IsInCountTime);
        if (GlobalData.I_MuscleLevel >= data.NeedLevel)
        {
            _Get<Button>(_mBtnToDayVideo).gameObject.SetActive(!data.IsGetTodayVideo);
            if (data.IsInCountTime)
            {
                _Get<Text>(_mTextState).text = "打工中..";
                _Get<Button>(_mBtnWork).interactable = false;
            }
            else
            {
                _Get<Text>(_mTextState).text = "打工";
                _Get<Button>(_mBtnWork).GetComponent<Image>().color = GameTool.HexToColor("34B263");
            }
        }
        else
        {
            _Get<Button>(_mBtnToDayVideo).gameObject.SetActive(false);
            _Get<Text>(_mTextState).text = "肌肉等级\nLv." + data.NeedLevel + "解锁";
            _Get<Button>(_mBtnWork).GetComponent<Image>().color = GameTool.HexToColor("7B7B7B");
        }
    }
    #endregion

    #region Button Functions
    private string upInsName = "";
    /// <summary>
    /// Acts only when the job is unlocked and idle. A job lasts Hour × 3600 seconds when none is
    /// running, otherwise Hour / videoHour × 3600; e.g. Hour 4 and videoHour 2 give 7200 seconds.
    /// </summary>
    private void OnClickWork()
    {
        if (GlobalData.I_MuscleLevel >= data.NeedLevel && data.IsInCountTime == false)
        {
            // The callback field is shared, so each click clears and replaces it, dropping any
            // earlier handler.
            VideoAdController.Instance.onRewardVideoComplete = null;
            VideoAdController.Instance.onRewardVideoComplete = delegate ()
            {
                if (MonoSingleton<JianZhiPanel>.Instance.NowWorkCount >= 1)
                {
                    data.RemainTime = (int)(data.Hour / MonoSingleton<JianZhiPanel>.Instance.videoHour * 3600f);
                }
                else
                {
                    data.RemainTime = (int)(data.Hour * 3600f);
                }
                data.IsInCountTime = true;
                MonoSingleton<TipPanel>.Instance.ShowUITip("开始" + data.Name + "打工", TipType.MessageTip);
                MonoSingleton<JianZhiPanel>.Instance.NowWorkCount++;
                MonoSingleton<JianZhiPanel>.Instance.UpdateUI();
                EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_JianZhi, 0, 1);
            };
            if (MonoSingleton<JianZhiPanel>.Instance.NowWorkCount >= 1)
            {
                MonoSingleton<ConfirmPanel>.Instance.ShowUI("是否观看视频再打一份工?", delegate ()
                {
                    // In the editor, or with TestState 1, the reward runs without showing an ad.
                    if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
                    {
                        VideoAdController.Instance.onRewardVideoComplete?.Invoke();
                    }
                    else
                    {
                        VideoAdController.Instance.ShowRewardAd("");
                    }
                });
            }
            else
            {
                // The first job starts immediately, with no confirmation or ad.
                VideoAdController.Instance.onRewardVideoComplete?.Invoke();
            }
        }
    }

    /// <summary>
    /// One claim per day: pays Reward × currentHour (Reward 50 and currentHour 2 give 100) and does
    /// nothing when that is 0 or less. The amount is fixed at click time.
    /// </summary>
    private void OnClickVideo()
    {
        if (data.IsGetTodayVideo)
            return;
        int getvalue = data.Reward * MonoSingleton<JianZhiPanel>.Instance.currentHour;
        if (getvalue <= 0)
            return;
        MonoSingleton<ConfirmPanel>.Instance.ShowUI("是否观看视频立刻获得\n" + MonoSingleton<JianZhiPanel>.Instance.currentHour + "小时收益", delegate ()
        {
            VideoAdController.Instance.onRewardVideoComplete = null;
            VideoAdController.Instance.onRewardVideoComplete = delegate ()
            {
                SDKLogManager.SendOnceEvent("FirstGetJianZhiReward");
                GlobalData.I_MoneyCount += getvalue;
                SuccessfulPanel.Instance.ShowUI("获得钞票", "+" + getvalue, SuccessfulPanel.Instance.moneySprite);
                // Marking the claim hides the video button on refresh until ResetData clears it.
                data.IsGetTodayVideo = true;
                UpdateUI();
            };
            if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
            {
                VideoAdController.Instance.onRewardVideoComplete?.Invoke();
            }
            else
            {
                VideoAdController.Instance.ShowRewardAd("点击兼职视频");
            }
        });
    }
    #endregion
}
