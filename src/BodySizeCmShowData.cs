/*
 * Tracks one named body-size target as a count of size steps and turns that count into a
 * centimetre value for display. Both the current count and the best count are stored in
 * PlayerPrefs under keys built from m_Name, and the constructor restores them. Every change to the
 * current count saves it and raises two events. UpSize adds one step until the displayed value
 * reaches maxValue, and ResetData sets the count back to zero while the best count is kept.
 */
using System;
using UnityEngine;

/// <summary>
/// 体型目标任务数据类
/// </summary>
public class BodySizeCmShowData
{
    public string m_Name;
    /// <summary>
    /// 初始厘米值
    /// </summary>
    private float startValue;
    /// <summary>
    /// 厘米值最大值
    /// </summary>
    private float maxValue;

    /// <summary>
    /// 最大体型倍数
    /// </summary>
    private float upBodyTimesMax;

    private float UpBodyTimesMax
    {
        get { return upBodyTimesMax; }
        // The setter can only raise the value: if 5 is stored and 3 is assigned, it stays 5. It
        // still writes to PlayerPrefs on every assignment.
        set { upBodyTimesMax = (upBodyTimesMax < value) ? value : upBodyTimesMax;

            PlayerPrefs.SetFloat(m_Name + "_BodySize_CM", upBodyTimesMax);
        }
    }
    /// <summary>
    /// 当前体型倍数
    /// </summary>
    private float currentBodyTimes;

    private float CurrentBodyTimes
    {
        get { return currentBodyTimes; }
        set { currentBodyTimes = value;
            PlayerPrefs.SetFloat(m_Name + "_CurrentBodySize_CM", currentBodyTimes);
            EventManager.OnCurrentCMShowValueChange.BroadCastEvent(m_Name);
            EventManager.OnTargetSizeQuestStateChange.BroadCastEvent();
        }
    }
    /// <summary>
    ///显示百分比时，四舍五入厘米当前值
    /// </summary>
    public float CurrentCMShowValue
    {
        // Worked example: startValue 20, EachUpSize 3 and CurrentBodyTimes 4 give 20 + 3 * 4 =
        // 32.0.
        get { return (float)Math.Round(startValue + EachUpSize * CurrentBodyTimes,1); }
    }

    public float EachUpSize
    {
        get
        {
            // Divides maxValue by the last entry of sizeArray and rounds to one decimal. For
            // example, maxValue 30 with a last entry of 10 gives 3.0 cm per step.
            return (float)Math.Round(maxValue * (1f / PlayerSpineConfig.Instance.sizeArray[PlayerSpineConfig.Instance.sizeArray.Length - 1]),1);
        }
    }

    public BodySizeCmShowData(string _name,float _startValue, float _maxValue)
    {
        m_Name = _name;
        this.startValue = _startValue;
        this.maxValue = _maxValue;
        this.UpBodyTimesMax = PlayerPrefs.GetFloat(m_Name + "_BodySize_CM", 0);
        // Because the value is assigned through the property, construction also saves it and
        // raises both change events.
        this.CurrentBodyTimes = PlayerPrefs.GetFloat(m_Name + "_CurrentBodySize_CM", 0);
    }

    /// <summary>
    /// 由于任务是非连续的，不会在其他地方调用该方法
    /// </summary>
    public void UpSize()
    {
        // The check runs before the increment, so one step can go past maxValue. With start 20,
        // step 3 and max 30, a value of 29 passes the check and becomes 32.
        if (CurrentCMShowValue>= maxValue)
        {
            return;
        }
        CurrentBodyTimes++;
        if (CurrentBodyTimes >= UpBodyTimesMax)
        {
            UpBodyTimesMax = CurrentBodyTimes;
        }
    }

    /// <summary>
    /// 流程中调用，因为最大值不变，所以不需要替换最大力量倍数，只调用重置数据的方法就好
    /// </summary>
    public void ResetData()
    {
        CurrentBodyTimes = 0;
    }
}
