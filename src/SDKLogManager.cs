/*
 * Sends analytics events from the game to Android. Awake stores the current Unity activity in a
 * static field, and the static senders call Java static methods on that activity's class, passing
 * an event key and, for some overloads, a string map of parameters. The one-time senders keep a
 * PlayerPrefs marker per event, so a key fires only while no marker exists. Page begin and end go
 * straight to Umeng Analytics. Everything is skipped in the editor. On a device, Awake must run
 * before the first static send, since Context stays null until then.
 */
using System.Collections.Generic;
using UnityEngine;
using Umeng;

public class SDKLogManager : MonoSingleton<SDKLogManager>
{

    //所有的SDK事件点

    static AndroidJavaObject Context;

    private void Awake()
    {
        // Keeps the object, and with it the stored activity, alive across scene loads.
        DontDestroyOnLoad(gameObject);

        // The activity comes from UnityPlayer's static currentActivity field.
        if (!Application.isEditor)
            Context = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    protected override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <param name="key"></param>
    public static void SendEvent(string key)
    {
        if (Application.isEditor)
            return;
        // Sends on every call and keeps no marker.
        Context.CallStatic("CallOnEvent", key);
    }

    /// <summary>
    /// 发送一次性事件
    /// </summary>
    /// <param name="key"></param>
    public static void SendOnceEvent(string key)
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(key, "")))
        {
            // The marker uses the key as both name and value. It is written before the editor
            // check, so an editor run also marks the event as sent.
            PlayerPrefs.SetString(key, key);
            if (Application.isEditor)
                return;
            Context.CallStatic("CallOnEvent", key);
        }
    }

    public static void SendOnceEvent(string key, int index)
    {
        // The marker name joins key and index: UpMuscle with index 5 gives UpMuscle5, so each
        // index fires once.
        string currentKey = key + index;
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(currentKey, "")))
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // The index is sent as a Level parameter, converted to a Java HashMap by
            // ToJavaHashMap.
            dictionary.Add("Level", "" + index);
            PlayerPrefs.SetString(currentKey, currentKey);
            if (Application.isEditor)
                return;
            // CallOnCanShuEvent carries parameters, while CallOnEvent carries only the key.
            Context.CallStatic("CallOnCanShuEvent", key, dictionary.ToJavaHashMap());
        }
    }

    /// <summary>
    /// 带参数
    /// </summary>
    /// <param name="key"></param>
    /// <param name="fromPlace"></param>
    /// <param name="day"></param>
    public static void SendEvent(string key, string fromPlace, int day)
    {
        // Keeps no marker and sends on every call, with From and Day parameters.
        if (Application.isEditor)
            return;
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("From", fromPlace);
        dictionary.Add("Day", "" + day);
        Context.CallStatic("CallOnCanShuEvent", key, dictionary.ToJavaHashMap());
    }

    /// <summary>
    /// 开始
    /// </summary>
    /// <param name="key"></param>
    public void BeginPage(string key)
    {
        // These are instance methods, unlike the senders, so callers reach them through the
        // singleton. Each PageBegin is meant to pair with a PageEnd for the same key.
        if (!Application.isEditor)
            Umeng.Analytics.PageBegin(key);
    }

    /// <summary>
    /// 界面结束
    /// </summary>
    /// <param name="key"></param>
    public void EndPage(string key)
    {
        if (!Application.isEditor)
            Umeng.Analytics.PageEnd(key);
    }
}

/// <summary>
/// Event key names, each value equal to its constant name, passed as the key to the senders above.
/// </summary>
public class UMengEventKey
{
    /// <summary>
    /// 关闭视频
    /// </summary>
    public const string VideoClose = "VideoClose";
    /// <summary>
    /// 点击视频
    /// </summary>
    public const string VideoClicked = "VideoClicked";
    /// <summary>
    /// 视频加载失败
    /// </summary>
    public const string VideoLoadFailed = "VideoLoadFailed";
    /// <summary>
    /// 登录游戏
    /// </summary>
    public const string LoginGame = "LoginGame";
    /// <summary>
    /// 下载文件
    /// </summary>
    public const string DownLoadFile = "DownLoadFile";
    /// <summary>
    /// 完成开始动画
    /// </summary>
    public const string FinishStartComic = "FinishStartComic";
    /// <summary>
    /// 点击开始动画
    /// </summary>
    public const string ClickStartComic = "ClickStartComic";
    /// <summary>
    /// 第一次点击身体
    /// </summary>
    public const string FirstSelectBody = "FirstSelectBody";
    /// <summary>
    /// 第一次点击身体
    /// </summary>
    public const string FirstClickBody = "FirstClickBody";
    /// <summary>
    /// 第一次点击身体强化面板
    /// </summary>
    public const string FirstClickBodyPanel = "FirstClickBodyPanel";
    /// <summary>
    /// 第一次点击身体强化升级
    /// </summary>
    public const string FirstClickUpBody = "FirstClickUpBody";
    /// <summary>
    /// 第一次点击自动
    /// </summary>
    public const string FirstClickAutoClick = "FirstClickAutoClick";
    /// <summary>
    /// 第一次点击升级器械
    /// </summary>
    public const string FirstClickUpInstrument = "FirstClickUpInstrument";
    /// <summary>
    /// 完成新手引导
    /// </summary>
    public const string FinishTutorial = "FinishTutorial";
    /// <summary>
    /// 升级器械
    /// </summary>
    public const string UpInstrument = "UpInstrument";
    /// <summary>
    /// 强化身体
    /// </summary>
    public const string UpMuscle = "UpMuscle";
    /// <summary>
    /// 第一次学习打工技能
    /// </summary>
    public const string FirstLearnWorkSkill = "FirstLearnWorkSkill";
    /// <summary>
    /// 第一次获取目标奖励
    /// </summary>
    public const string FirstGetTargetReward = "FirstGetTargetReward";
    /// <summary>
    /// 第一次获取每日任务奖励
    /// </summary>
    public const string FirstGetDailyTaskReward = "FirstGetDailyTaskReward";

    /// <summary>
    /// 免费升级车床1次
    /// </summary>
    public const string FreeUpInstrument1 = "FreeUpInstrument1";
    /// <summary>
    /// 免费升级车床10次
    /// </summary>
    public const string FreeUpInstrument10 = "FreeUpInstrument10";
    /// <summary>
    /// 视频升级车床1次
    /// </summary>
    public const string VideoUpInstrument1 = "VideoUpInstrument1";
    /// <summary>
    /// 第一次获取兼职奖励
    /// </summary>
    public const string FirstGetJianZhiReward = "FirstGetJianZhiReward";
    /// <summary>
    /// 第一次购买场地
    /// </summary>
    public const string FirstBuyPlace = "FirstBuyPlace";
    /// <summary>
    /// 第一次购买皮肤
    /// </summary>
    public const string FirstBuySkin = "FirstBuySkin";
    /// <summary>
    /// 第一次购买服装
    /// </summary>
    public const string FirstBuyClothes = "FirstBuyClothes";
    /// <summary>
    /// 领取邮件
    /// </summary>
    public const string FirstClickemail = "FirstClickemail";

    /// <summary>
    /// Ascending count lists held in shared static arrays, one for instrument upgrades and one for
    /// muscle upgrades.
    /// </summary>
    public static int[] upInstrumentCheck = new int[] { 5, 10, 15, 30, 50, 60, 80, 90 };
    public static int[] upMuscleCheck = new int[] { 5, 10, 15, 20, 25, 30, 35, 40 };
}
