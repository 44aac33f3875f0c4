/*
 * A singleton heartbeat drives the game's clock. A coroutine ticks every second, copies the system
 * time into TimeTool.nowTime and runs every action registered under a string key, and a one-off
 * web request at start fetches a server timestamp. getTime turns true after that request succeeds
 * or on the first tick with network reachability, and RecordTimeManager waits on it. While the
 * device reports no network, the tick neither moves the clock nor runs actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 定时器方法集合.
/// </summary>
public class TimerCenter : MonoSingleton<TimerCenter> {

    //是否获取到了真实时间
    [HideInInspector]
    public bool getTime = false;

    /// <summary>
    /// 需要用到的列表存储1
    /// </summary>
    Dictionary<string, Action> actDic = new Dictionary<string, Action>();

    protected override void Init()
    {
        base.Init();
    }

    void Start()
    {
        getTime = false;
        StartUp();
    }

    /// <summary>
    /// 添加委托方法存储()
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public void AddActionToSecondUpdate(string key, Action value)
    {
        if (actDic.ContainsKey(key))
        {
            // A repeated key chains the new delegate onto the existing one instead of replacing
            // it.
            actDic[key] += value;
        }
        else
        {
            actDic.Add(key, value);
        }
        // Runs the action once right away, before the first tick.
        value();
    }

    /// <summary>
    /// 删除委托方法存储()
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public void DelActionForSecondUpdate(string key, Action value = null)
    {
        if (actDic.ContainsKey(key))
        {
            // Without a delegate the whole key goes; otherwise only that delegate is removed, and
            // the key is dropped when none remain.
            if (value == null)
            {
                actDic[key] = null;
                actDic.Remove(key);
            }
            else
            {
                actDic[key] -= value;
                //当委托方法全部丢失删除
                if (actDic[key] == null)
                {
                    actDic.Remove(key);
                }
            }
        }
    }

    void StartUp()
    {
        StartCoroutine(TimerEnumerator());
        //获取一次网络时间
        StartCoroutine(GetTime(delegate (string _)
        {
            OnActionUpdate();
            getTime = true;
        }));
    }
    IEnumerator TimerEnumerator()
    {
        //每秒计时一次
        var oneSecond = new WaitForSeconds(1f);
        while (true)
        {
            yield return oneSecond;
            //在没有网络连接的情况下应该将计时器停止不计时.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                // This overwrites any server time set by GetTime with the device clock.
                TimeTool.nowTime = DateTime.Now;
                OnActionUpdate();
                getTime = true;
            }
        }
    }

    private void OnActionUpdate()
    {
        // Runs over a copy, so a callback may add or remove keys.
        foreach (KeyValuePair<string, Action> pair in new Dictionary<string, Action>(actDic))
        {
            if (pair.Value != null)
            {
                pair.Value();
            }
        }

    }

    public string timeUrl = "http://api.m.taobao.com/rest/api3.do?api=mtop.common.getTimestamp";
    IEnumerator GetTime(Action<string> resEndEvent)
    {
        using UnityWebRequest request = UnityWebRequest.Get(timeUrl);
        yield return request.SendWebRequest();

        // On failure the callback never runs, so getTime waits for the ticking loop instead.
        if (request.isHttpError || request.isNetworkError)
        {
            Debug.LogError("出现错误" + request.error);
            yield break;
        }
        yield return request.isDone;
        if (request.isDone)
        {
            string[] jsonParts = Encoding.UTF8.GetString(request.downloadHandler.data).Split(':');
            //获取时间戳转换DataTime
            DateTimeOffset date = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(Regex.Replace((jsonParts[jsonParts.Length - 1]), @"[^\d]*", ""))).AddHours(8);
            string str = date.DateTime.ToString();

            TimeTool.nowTime = date.DateTime;
            resEndEvent(str);
        }
    }

}
