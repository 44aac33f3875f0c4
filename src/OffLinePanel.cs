/*
 * Offers the muscle earned while the game was closed. The offline-time event supplies the minutes
 * away. If that exceeds the minimum and no tutorial can show, the minutes are capped and the panel
 * appears after a short delay. The reward is computed from the current per-second gain and can be
 * taken as is, or doubled after a rewarded video.
 */
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OffLinePanel : UIBase<OffLinePanel>
{
    readonly string mGOContent = "mGOContent";
    readonly string mTextAddValue = "mTextAddValue";
    int passMinute;
    NumberInfo reward;
    int lessMinutes = 15;
    int maxMinutes = 60;
    private void Awake()
    {
        BindUI();
        // Settings are keyed by the GameObject's name: minimum minutes first, then the cap.
        string[] setting = MonoSingleton<GameSetting>.Instance.GetSettingInfo(this.gameObject.name);
        lessMinutes = StringUtil.ToInt(setting[0]);
        maxMinutes = StringUtil.ToInt(setting[1]);
        EventManager.OnGetOffLineTime.AddEventHandler(StartGetOffLineTime);
    }

    void OnClickGetNow()
    {
        // passMinute stays 0 until a qualifying absence has been shown, so the button does nothing
        // before that.
        if (passMinute > 0)
        {
            GlobalData.N_MuscleCount += reward;
            MonoSingleton<TipPanel>.Instance.ShowUITip("成功领取" + reward.showInfo + "肌肉值", TipType.MessageTip);
            HideUI();
        }
    }
    void OnClickGetVideo()
    {
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () =>
        {
            if (passMinute > 0)
            {
                NumberInfo offLineGetValue = reward * 2f;
                GlobalData.N_MuscleCount += offLineGetValue;
                MonoSingleton<TipPanel>.Instance.ShowUITip("成功领取" + offLineGetValue.showInfo + "肌肉值", TipType.MessageTip);
                HideUI();
            }
        };
        if (Application.isEditor||PlayerPrefs.GetInt("TestState", 0) == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
            return;
        }

        MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击离线奖励翻倍视频");
    }

    void StartGetOffLineTime(int minute)
    {
        if (!GlobalData.CanShowTuTorial)
        {
            // The test is strictly greater: with a minimum of 15, exactly 15 minutes gives
            // nothing, and 90 minutes with a cap of 60 counts as 60.
            if (minute > lessMinutes)
            {
                Debug.Log($"离线时间:{minute}||最小离线时间:{lessMinutes}");
                if (minute>maxMinutes)
                {
                    minute = maxMinutes;
                }
                StartCoroutine(LateShow(minute));
            }
            
        }
    }
    IEnumerator LateShow(int minute)
    {
        yield return new WaitForSeconds(1.5f);
        passMinute = minute;
        ShowUI();

        // Computed after ShowUI, so the label is filled once the panel is open. For example, 60
        // minutes gives 3600 / addTimeNowValue times the summed muscle gains.
        reward = (GlobalData.N_AddMuscleCount + GlobalData.N_ClickAddMuscle) * (passMinute * 60f / GlobalData.addTimeNowValue);
        _Get<Text>(mTextAddValue).text = "+" + reward.showInfo + "肌肉值";
    }
}
