/*
 * Computes the muscle cost of the next level and performs level-ups. The cost starts at a
 * configured base and grows by a configured ratio per level, and is kept as a number plus a unit
 * suffix. LevelUp spends the cost, raises the level and recomputes it. LevelUpBody then grows the
 * body parts listed in bodyUpList.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MuscleManager : UIBase<MuscleManager>
{
    /// <summary>
    /// Indexed in step with MusclePlane.bodyAddItems; "UP_BODY" appears twice, so two toggles map
    /// to the same part.
    /// </summary>
    public string[] bodyPart = new string[] {
        "UP_RIGHT_HAND","UP_LEFT_HAND","UP_BODY","UP_BODY",
        "UP_RIGHT_LEG",
        "UP_LEFT_LEG"
    };

    public NumberInfo needMuscleUpValue;
    public List<string> bodyUpList;
    public int startMuscleValue;
    float mi_value;
    void Awake()
    {
        EventManager.OnMuscleValueChange.AddEventHandler(CheckRedPoint);
        LoadSetting();
        Init();
    }
    void LoadSetting()
    {
        // The setting row is looked up by class name: the first value is the base cost, the second
        // the per-level ratio.
        string[] setting = MonoSingleton<GameSetting>.Instance.GetSettingInfo(this.GetType().Name);
        startMuscleValue = StringUtil.ToInt(setting[0]);
        mi_value = StringUtil.ToFloat(setting[1]);
    }
    void Init()
    {
        UpdateData();
    }
    public void UpdateData()
    {
        int currentLevel = GlobalData.I_MuscleLevel;
        double value = startMuscleValue;
        string str = "";
        int index = 0;
        // Compounds the ratio once per level. Whenever the value exceeds GameTool.baseNumber, it
        // is divided down and the suffix advances to the next GameTool.numberStr entry. For
        // example, base 100, ratio 1.75 and level 2 give 175, then 306.25.
        while (currentLevel>0)
        {
            currentLevel--;
            value *= mi_value;
            if(value>GameTool.baseNumber)
            {
                value /= GameTool.baseNumber;
                str = GameTool.numberStr[index].ToString();
                index++;
            }
        }
        value = Math.Round(value, 2);
        // Without a suffix the cost is truncated to a whole number, so 306.25 becomes 306.
        if(string.IsNullOrEmpty(str))
        {
            value = (int)value;
        }
        needMuscleUpValue = GameTool.GetNumberInfoByString(value.ToString()+str);
    }
    
    public void CheckRedPoint()
    {
        if(GlobalData.N_MuscleCount >= needMuscleUpValue)
        {
            MonoSingleton<BottomPanel>.Instance.RedPointMuscle(true);
        }
        else
        {
            MonoSingleton<BottomPanel>.Instance.RedPointMuscle(false);
        }
    }
    public void LevelUp(bool isFree = false)
    {
        // The non-short-circuit | still compares the cost when isFree is true; a free level-up
        // skips only the deduction.
        if (GlobalData.N_MuscleCount >= needMuscleUpValue | isFree)
        {
            GlobalData.I_MuscleLevel++;
            if (!isFree)
                GlobalData.N_MuscleCount -= needMuscleUpValue;
            EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_MuscleLevel, 0, 1);
            UpdateData();
            for (int i = 0; i < UMengEventKey.upMuscleCheck.Length; i++)
            {
                if (GlobalData.I_MuscleLevel == UMengEventKey.upMuscleCheck[i])
                {
                    SDKLogManager.SendOnceEvent("UpMuscle", GlobalData.I_MuscleLevel);
                }
            }
        }
        else
        {
            Debug.LogError("所需要的肌肉值不足");
        }
    }
    public void LevelUpBody()
    {
        PlayerSpineConfig.Instance.ScaleBoneUp(bodyUpList);
       
        for (int i = 0; i < bodyUpList.Count; i++)
        {
            if (GlobalData.sizeCM_Dic.ContainsKey(bodyUpList[i]))
                GlobalData.sizeCM_Dic[bodyUpList[i]].UpSize();
        }
    }

   
}
