/*
 * Runs the timed auto-click bonus, keeping the remaining seconds in _residueTime. That value is
 * restored from PlayerPrefs in Start and saved on pause and on quit. A once-a-second TimerCenter
 * callback counts it down and redraws the countdown text, the bar and the button. Each grant adds
 * 300 seconds, whether it comes from a reward ad or is given directly when IS_SHOW_TUTORIAL is 0,
 * in the editor, or in test mode. While time remains, AutoClick clicks the body through RolePanel
 * every jianGe seconds with GlobalData.autoTimeAddValue set to autoTimeValue.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AutoClickPanel : UIBase<AutoClickPanel>
{
    public int _residueTime;
    readonly string mGOMask = "mGOMask";
    readonly string mGOContent = "mGOContent";
    /// <summary>
    /// 广告看完按钮
    /// </summary>
    public readonly string mBtnOpen = "mBtnOpen";
    /// <summary>
    /// 双倍自动点击时间
    /// </summary>
    public readonly string mTextTimeTip = "mTextTimeTip";

    /// <summary>
    /// 倍数条
    /// </summary>
    readonly string mImgBar = "mImgBar";

    /// <summary>
    /// 自动点击间隔
    /// </summary>
    public float jianGe = 0.05f;
    /// <summary>
    /// 自动点击加成值
    /// </summary>
    public int autoTimeValue = 2;

    public static AutoClickPanel Instance { get; set; }
    private bool isFirstTimeSee;

    private void Awake()
    {
        Instance = this;
        base.BindUI();
    }
    void Start()
    {
        _residueTime = PlayerPrefs.GetInt("AutoClick_residueTime", 0);
        MonoSingleton<TimerCenter>.Instance.AddActionToSecondUpdate("UI_MAIN_TIMER", RigestTimeUpdate);
        if (_residueTime>0)
        {
            EnterDoubleState();
        }
        else
        {
            GlobalData.autoTimeAddValue = 0;
            GlobalData.I_AddMuscleTotalUpValue = GlobalData.I_AddMuscleTotalUpValue;
        }
    }

    /// <summary>
    /// 每秒刷新UI
    /// </summary>
    void RigestTimeUpdate()
    {
        if (_residueTime > 0)
        {
            // The post-decrement displays the value from before the countdown step. With 300 left,
            // the text reads 00:05:00, then _residueTime becomes 299 and the bar fills 299/3600,
            // about 0.083, so a full bar stands for one hour.
            TimeSpan  t = new TimeSpan(0, 0, _residueTime--);
            var formatRes = t.ToString(@"hh\:mm\:ss");
            this._Get<Text>(mTextTimeTip).text = formatRes;
            this._Get<Image>(mImgBar).fillAmount = _residueTime * (1f / 3600);
        }
        else 
        {
            this._Get<Image>(mImgBar).fillAmount = 0;
            this._Get<Text>(mTextTimeTip).text = "00:00";
        }
        // Uses the same 3000-second cap as OnClickOpen: at 3000 seconds or more the button stays
        // disabled.
        this._Get<Button>(mBtnOpen).interactable = _residueTime< 3000;
    }



    public void OnClickOpenForFree()
    {
        OnClickOpen();
        HideUI();
    }

    private void OnClickOpen()
    {
        if (_residueTime >= 3000)
        {
            return;
        }


        // The old callback is cleared before the new one is set, so only this panel's FinishState
        // runs when the ad reports a reward.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () =>
        {
            FinishState();
        };

        isFirstTimeSee = PlayerPrefs.GetInt("IS_SHOW_TUTORIAL", 0) == 0;
        // While the PlayerPrefs key IS_SHOW_TUTORIAL is still 0, no ad is shown and the reward is
        // granted at once.
        if (isFirstTimeSee)
        {
            Debug.Log("不用看广告");
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        }
        else
        {
            if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
            {
                MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
                MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
            }
            else
            {
                MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击双倍加速自动点击视频");
            }
        }
        

    }


    void FinishState()
    {
        // The coroutine is started while the time is still 0 and waits until it rises above 0,
        // which the += 300 below does before the next check. If time is already running, the
        // current loop simply lasts longer.
        if(_residueTime==0)
        {
            EnterDoubleState();
        }
        _residueTime += 300;
        MonoSingleton<TipPanel>.Instance.ShowUITip("获得" + 300 / 60 + "分钟自动点击", TipType.MessageTip);
    }

    void EnterDoubleState()
    {

        StartCoroutine("AutoClick");
    }

    IEnumerator AutoClick()
    {
        yield return new WaitUntil(()=>_residueTime>0);
        isInAutoClick = true;
        // Entry and exit of the loop are paired: autoTimeAddValue is autoTimeValue and isInAutoClick
        // is true while clicking, and both are reset once the time runs out.
        GlobalData.autoTimeAddValue = autoTimeValue;
        GlobalData.I_AddMuscleTotalUpValue = GlobalData.I_AddMuscleTotalUpValue;
        while (_residueTime > 0)
        {
            // At the default of 0.05 seconds this gives about 20 clicks a second, never more than
            // one per frame.
            yield return new WaitForSeconds(jianGe);
            RolePanel.Instance.ClickBody(true);
        }
        isInAutoClick = false;
        GlobalData.autoTimeAddValue = 0;
        GlobalData.I_AddMuscleTotalUpValue = GlobalData.I_AddMuscleTotalUpValue;
    }

    public bool isInAutoClick;

    /// <summary>
    /// 离开游戏时
    /// </summary>
    /// <param name="pause"></param>
    void OnApplicationPause(bool pause)
    {
        if(pause) //离开游戏时
        {
            // The time is saved on pause because a mobile app can be closed from the background
            // without a quit call.
            PlayerPrefs.SetInt("AutoClick_residueTime", _residueTime);
        }
    }
    /// <summary>
    /// 应用退出时保存数据
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("AutoClick_residueTime", _residueTime);
    }
}
