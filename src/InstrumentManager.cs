/*
 * Manages the upgradeable instruments. InstrumentData holds one instrument's state, keeps its
 * level and multipliers in PlayerPrefs, and derives its current muscle gain and upgrade cost.
 * InstrumentManager builds one InstrumentData per database entry in Awake, keyed by ID. It then
 * spends muscle on level-ups, reports progress to daily tasks and analytics, and sometimes pays
 * random money. It also lights the bottom-bar red point whenever an unlocked instrument is
 * affordable.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;


/// <summary>
/// Runtime state of one instrument: table values copied in by CreateInstrumentData, persisted
/// progress, and the derived equipintadd and costMuscle.
/// </summary>
public class InstrumentData
{
    /// <summary>
    /// UpdateInfo reads this field directly, so gain and cost use the same level that is saved
    /// under name + "_Level".
    /// </summary>
    private int level = 0;                         // 等级
    public int Level
    {
        get => level;
        // Each assignment is saved at once but does not call UpdateInfo, so callers must recompute
        // afterwards, as LevelUpInstrumentData does.
        set
        {
            level = value;
            PlayerPrefs.SetInt(name + "_Level", level);
        }
    }

    public int ID;                            // ID编号
    public string name;                         // 部位名称
    public string des;                          // 描述
    public float power;                         // 增强系数
    public string spriteName;                   // 图片名字
    public int equipneedlv;
    /// <summary>
    /// Unscaled table values; UpdateInfo derives equipintadd and costMuscle from these and never
    /// changes them.
    /// </summary>
    public NumberInfo orginAddMuscleValue;          // 基础增加系数
    public NumberInfo orginCostMuscle;              // 基础升级消耗
    public NumberInfo equipintadd;                  // 增加的肌肉值
    public NumberInfo costMuscle;                   // 消耗的肌肉值


    //看视频可升级的次数
    public int VideoLevelUpIndex
    {
        // The key combines name and ID, so each instrument keeps its own count.
        get { return PlayerPrefs.GetInt(name + ID + "VideoLevelUpIndex", 0); }
        set { PlayerPrefs.SetInt(name + ID + "VideoLevelUpIndex", value); }
    }

    /// <summary>
    /// These four counters use fixed keys with no name or ID, so every InstrumentData instance
    /// reads and writes the same shared values.
    /// </summary>
    public int TodayShowFreeLevelUpOneTimes
    {
        get { return PlayerPrefs.GetInt("TodayShowFreeLevelUpOneTimes", 0); }
        set { PlayerPrefs.SetInt("TodayShowFreeLevelUpOneTimes", value); }
    }

    public int TodayShowVideoLevelUpTimes
    {
        get { return PlayerPrefs.GetInt("TodayShowVideoLevelUpTimes", 0); }
        set { PlayerPrefs.SetInt("TodayShowVideoLevelUpTimes", value); }
    }

    public int TotalShowFreeLevelUpButton
    {
        get { return PlayerPrefs.GetInt("TotalShowFreeLevelUpButton", 0); }
        set { PlayerPrefs.SetInt("TotalShowFreeLevelUpButton", value); }
    }

    public int TotalShowVideoLevelUpButton
    {
        get { return PlayerPrefs.GetInt("TotalShowVideoLevelUpButton", 0); }
        set { PlayerPrefs.SetInt("TotalShowVideoLevelUpButton", value); }
    }



    private float buffValue;            // buff值
    public float BuffValue
    {
        get
        {
            return buffValue;
        }
        // Recomputes the derived values before saving, so savePathBuff must already be set, as
        // CreateInstrumentData ensures.
        set
        {
            buffValue = value;
            UpdateInfo();
            PlayerPrefs.SetFloat(savePathBuff, buffValue);
        }
    }            // buff值
    public string savePathBuff = "";

    private float costLessValue;           // 消耗值
    public float CostLessValue
    {
        get
        {
            return costLessValue;
        }
        set
        {
            costLessValue = value;
            UpdateInfo();
            PlayerPrefs.SetFloat(savePathCost, costLessValue);
        }
    }            // 消耗值
    public string savePathCost = "";

    public float learnUpBuffAll;          // 升级学习buff

    // 更新信息
    public void UpdateInfo()
    {
        int tempValue = level;
        // Level 0 is treated as 1, so a locked instrument reports the gain of one level instead of
        // zero.
        if (tempValue == 0)
        {
            tempValue = 1;
        }
        equipintadd = orginAddMuscleValue * BuffValue * tempValue;
        costMuscle = orginCostMuscle * CostLessValue * Mathf.Pow(power, Level);
    }

}



public class InstrumentManager : MonoBehaviour
{
    public static InstrumentManager Instance { get; set; }

    public String logoPath = "Image/Logo/Instrument/";

    /// <summary>
    /// Filled once in Awake; Add throws if the table repeats an ID.
    /// </summary>
    public Dictionary<int,InstrumentData> instrumentDataDic = new Dictionary<int, InstrumentData>();

    public List<InstrumentEntity> instrumentInfoList;

    /// <summary>
    /// Only CreateInstrumentData increases this: once for each instrument whose required muscle
    /// level was already reached at creation.
    /// </summary>
    public int unLockCount;

    public int maxShowFreeButtonTimes;//器械免费升级按钮最大显示次数
    public int maxShowVideoButtonTimes;//器械看视屏升级按钮最大显示次数

    void Awake()
    {
        Instance = this;
        instrumentInfoList = InstrumentDBModel.Instance.GetList();

        for (int i = 0; i < instrumentInfoList.Count; i++)
        {
            instrumentDataDic.Add(instrumentInfoList[i].ID,CreateInstrumentData(instrumentInfoList[i]));
            // A saved flag of 1 replays an earlier item drop with false; RolePanel.Instance must
            // already exist during this Awake.
            if (PlayerPrefs.GetInt(instrumentInfoList[i].name + instrumentInfoList[i].ID + "DropItemState",0)==1)
            {
                RolePanel.Instance.DropItem(instrumentInfoList[i].ID, false);
            }
        }
        // The red-point check reruns whenever the muscle value changes.
        EventManager.OnMuscleValueChange.AddEventHandler(CheckRedPoint);

        // The "InstrumentManager" setting needs at least two entries: [0] is the free-button
        // limit, [1] the video-button limit.
        string[] split = MonoSingleton<GameSetting>.Instance.GetSettingInfo("InstrumentManager");
        maxShowFreeButtonTimes = StringUtil.ToInt(split[0]);
        maxShowVideoButtonTimes = StringUtil.ToInt(split[1]);
    }

    private void Start()
    {
        // The handler goes through instrument 1, but the counters it clears use shared keys, so
        // all instruments are reset. An instrument with ID 1 must exist, or GetInstrumentData
        // returns null here.
        EventManager.OnPassAtLastOneDay.AddEventHandler(delegate ()
        {
            GetInstrumentData(1).TotalShowFreeLevelUpButton = 0;
            GetInstrumentData(1).TodayShowFreeLevelUpOneTimes = 0;
            GetInstrumentData(1).TodayShowVideoLevelUpTimes = 0;
        });
    }

    /// <summary>
    /// Copies the table fields, then restores the persisted state. Save paths and base NumberInfo
    /// values are assigned before BuffValue and CostLessValue, whose setters call UpdateInfo and
    /// save immediately. Missing keys default to level 0 and multipliers of 1.
    /// </summary>
    private InstrumentData CreateInstrumentData(InstrumentEntity data)
    {
        InstrumentData instrumentData = new InstrumentData();
        instrumentData.ID = data.ID;
        instrumentData.name = data.name;
        instrumentData.des = data.des;
        instrumentData.power = data.power;
        instrumentData.equipneedlv = data.equipneedlv;
        instrumentData.spriteName = data.spriteName;

        // Reads the saved level and writes the same key back through the Level setter.
        instrumentData.Level = PlayerPrefs.GetInt(data.name + "_Level", 0);
        instrumentData.orginAddMuscleValue = GameTool.GetNumberInfoByString(data.equipintadd);
        // Starts as the raw table value and is overwritten by the UpdateInfo calls below.
        instrumentData.equipintadd = GameTool.GetNumberInfoByString(data.equipintadd);
        instrumentData.orginCostMuscle = GameTool.GetNumberInfoByString(data.costMuscle);
        instrumentData.costMuscle = GameTool.GetNumberInfoByString(data.costMuscle);
        instrumentData.savePathBuff = "Instrument_" + data.ID + "_BuffValue";
        instrumentData.savePathCost = "Instrument_" + data.ID + "_CostLessValue";
        // CostLessValue is still 0 when this setter runs; the cost it computes is replaced when
        // CostLessValue is assigned on the next line.
        instrumentData.BuffValue = PlayerPrefs.GetFloat(instrumentData.savePathBuff, 1);
        instrumentData.CostLessValue = PlayerPrefs.GetFloat(instrumentData.savePathCost, 1);
        instrumentData.learnUpBuffAll = PlayerPrefs.GetInt("learnUpBuffAll", 1);
        instrumentData.UpdateInfo();

        if (GlobalData.I_MuscleLevel >= instrumentData.equipneedlv)
            unLockCount++;

        return instrumentData;
    }

    /// <summary>
    /// Returns null for an unknown ID.
    /// </summary>
    public InstrumentData GetInstrumentData(int id)
    {
        InstrumentData data;
        instrumentDataDic.TryGetValue(id, out data);
        return data;
    }



    /// <summary>
    /// Proceeds when muscle covers costMuscle, or when isFree and VideoLevelUpIndex &gt; 0; with
    /// isFree nothing is deducted. Otherwise it returns false and changes nothing. The cost is
    /// charged once per call, whatever upLevel is. Example: costMuscle 144, N_MuscleCount 200,
    /// upLevel 1 gives level +1 and 56 muscle left.
    /// </summary>
    public bool LevelUpInstrumentData(InstrumentData data, int upLevel, bool isFree = false)
    {
        if (GlobalData.N_MuscleCount >= data.costMuscle || (isFree && data.VideoLevelUpIndex > 0))
        {
            // The first level-up unlocks the instrument: it drops the item and, outside the
            // tutorial and for IDs other than 1, shows an unlock popup after 1 second.
            if (data.Level == 0)
            {
                RolePanel.Instance.DropItem(data.ID, true);
                if (GlobalData.CanShowTuTorial == false)
                {
                    if (data.ID != 1)
                    {
                        GlobalTimer.Instance.AddTimer(1.0f, delegate ()
                        {
                            SuccessfulPanel.Instance.ShowUI("恭喜解锁器械", data.name, Resources.Load<Sprite>(logoPath + data.spriteName.Replace(".png", "")));
                        });
                    }
                }
            }
            data.Level += upLevel;
            if (!isFree)
            {
                // This is still the pre-upgrade price, because UpdateInfo only runs below.
                GlobalData.N_MuscleCount -= data.costMuscle;
            }
            // Total gain grows by base × buff for each added level, independent of the previous
            // level.
            GlobalData.N_AddMuscleCount = GlobalData.N_AddMuscleCount + (data.orginAddMuscleValue * data.BuffValue * upLevel);
            // Progress is broadcast twice: once with this instrument's ID and once with ID 0.
            EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_Instrument, data.ID, upLevel);
            EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_Instrument, 0, upLevel);
            data.UpdateInfo();

            // Random.value lies in [0,1], so this passes with probability about possibleGetMoney;
            // with 0.2 it passes when the value exceeds 0.8.
            if (UnityEngine.Random.value > 1 - GlobalData.possibleGetMoney)
            {
                GlobalTimer.Instance.AddTimer(0.5f, delegate ()
                {
                    // The integer Range excludes its upper bound, giving rewardValue1 to
                    // rewardValue2 − 1, added 0.5 seconds later.
                    int getMoney = UnityEngine.Random.Range(GlobalData.rewardValue1, GlobalData.rewardValue2);
                    GlobalData.I_JiLeiMoneyCount += getMoney;
                });
            }
            GlobalData.I_TotalUpInstrumentTimes += upLevel;
            for (int i = 0; i < UMengEventKey.upInstrumentCheck.Length; i++)
            {
                // An equality test: the event fires only when the running total lands exactly on a
                // checkpoint, so a multi-level step can pass one without firing.
                if (GlobalData.I_TotalUpInstrumentTimes == UMengEventKey.upInstrumentCheck[i])
                {
                    SDKLogManager.SendOnceEvent("UpInstrument", GlobalData.I_TotalUpInstrumentTimes);
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks only the muscle-level requirement and refreshes the derived values; it neither
    /// changes Level nor saves anything.
    /// </summary>
    public bool UnLockInstrumentData(InstrumentData data)
    {
        if (GlobalData.I_MuscleLevel >= data.equipneedlv)
        {
            data.UpdateInfo();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tries every instrument in dictionary order and ignores the results, so unaffordable ones are
    /// skipped while the others still upgrade, each paying separately.
    /// </summary>
    public void UpAllInstrumentLevel(int value, bool isFree = false)
    {
        foreach (var item in instrumentDataDic.Values)
        {
            LevelUpInstrumentData(item,value,isFree);
        }
    }

    /// <summary>
    /// Shows the red point if at least one instrument is both unlocked by muscle level and
    /// affordable at its current cost.
    /// </summary>
    public void CheckRedPoint()
    {
        bool isShow = false;
        foreach (InstrumentData item in instrumentDataDic.Values)
        {
            if (GlobalData.I_MuscleLevel >= item.equipneedlv)
            {
                if (GlobalData.N_MuscleCount >= item.costMuscle)
                {
                    isShow = true;
                }
            }
        }
        MonoSingleton<BottomPanel>.Instance.RedPointInstrument(isShow);
    }
}
