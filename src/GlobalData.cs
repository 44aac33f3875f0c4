/*
 * Holds the game's shared state in static fields and mirrors each one to PlayerPrefs. Awake loads
 * the saved values, reads the "Muscle" and "MuscleNextDayPanel" setting rows, and rebuilds the
 * big-number values from their saved strings. After that, writes go through properties whose
 * setters store the value, save it under a key taken from the backing field's name, and usually
 * broadcast an EventManager event so listeners can refresh. The per-second and total-bonus setters
 * both recompute realAddMuscleValue, and the level setter recomputes the per-click value, which
 * keeps those derived values in step with their inputs.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 整个游戏的数据，公用
/// </summary>
public class GlobalData : MonoBehaviour
{
    /// <summary>
    /// 肌肉等级
    /// </summary>
    private static int i_MuscleLevel = 0;

    /// <summary>
    /// Big-number form of the muscle total; what gets saved is its showInfo string in
    /// s_MuscleCount.
    /// </summary>
    private static NumberInfo n_MuscleCount;
    /// <summary>
    /// 肌肉数量
    /// </summary>
    private static string s_MuscleCount = "";
    /// <summary>
    /// 每秒增加的肌肉数量
    /// </summary>
    private static string s_AddMuscleCount = "";
    /// <summary>
    /// 点击增加的肌肉数量
    /// </summary>
    private static string s_ClickAddMuscle = "";
    /// <summary>
    /// 存钱罐里的钱
    /// </summary>
    private static float i_MoneyCount = 0;
    /// <summary>
    /// 钻石数量
    /// </summary>
    private static int i_DiamondCount = 0;

    private static int i_CurrentClickMuscleStateValue = 0;


    private static int i_UnLockScreenNumber = 0;

    public static int i_NeedClickToBigActionValue = 150;

    /// <summary>
    ///再次点击肌肉向后期加成，点击肌肉的间隔时间
    /// </summary>
    public static float i_BrostTime = 10;
    /// <summary>
    /// 间隔时间内会向上加成，这为加成的比率
    /// </summary>
    public static float i_BrostUpValue =1.3f;

    private static NumberInfo n_AddMuscleCount;
    private static NumberInfo n_ClickAddMuscle;

    public const int i_MaxCanSelectBodyPart = 3;

    /// <summary>
    /// Per-second muscle gain after the bonus multiplier; it is not saved here and is rebuilt
    /// whenever N_AddMuscleCount or I_AddMuscleTotalUpValue is set.
    /// </summary>
    public static NumberInfo realAddMuscleValue;

    public static int addTimeNowValue = 3;//每6秒钟加成秒数

    /// <summary>
    /// Reads and writes PlayerPrefs on every access with no cached copy, so it keeps its value
    /// across restarts without being loaded in Awake.
    /// </summary>
    public static float money_TimeAddValue
    {
        get { return PlayerPrefs.GetFloat("money_TimeAddValue",0); }
        set { PlayerPrefs.SetFloat("money_TimeAddValue", value); }
    }

    /// <summary>
    /// Added to I_AddMuscleTotalUpValue to form the per-second multiplier; changing it alone does
    /// not refresh realAddMuscleValue until one of those two setters runs.
    /// </summary>
    public static int autoTimeAddValue = 0;

    public static float addMuscleTotalUpValue = 0f;

    public static int passLoginDayFromFirst = 0;//记录连续签到天数


    private static int jileiMoneyCount = 0;//记录获得被动收入总额

    public static float possibleGetMoney = 0;//记录总共可以获得多少钱

    public static int rewardValue1 = 0;//领取奖励值1
    public static int rewardValue2 = 0;//领取奖励值2


    void Awake()
    {
        // Keys come from GetMemberName, which returns the backing field's name, so renaming a
        // field changes its key and leaves the saved value behind.
        i_MuscleLevel = PlayerPrefs.GetInt(GetMemberName(() => i_MuscleLevel));

        s_MuscleCount = PlayerPrefs.GetString(GetMemberName(() => s_MuscleCount));
        s_AddMuscleCount = PlayerPrefs.GetString(GetMemberName(() => s_AddMuscleCount));

        s_ClickAddMuscle = PlayerPrefs.GetString(GetMemberName(() => s_ClickAddMuscle));

        i_MoneyCount = PlayerPrefs.GetFloat(GetMemberName(() => i_MoneyCount));

        // A missing key falls back to the field's current value.
        i_UnLockScreenNumber = PlayerPrefs.GetInt(GetMemberName(() => i_UnLockScreenNumber), i_UnLockScreenNumber);

        i_DiamondCount = PlayerPrefs.GetInt(GetMemberName(() => i_DiamondCount));

        i_CurrentClickMuscleStateValue = PlayerPrefs.GetInt(GetMemberName(() => i_CurrentClickMuscleStateValue));

        // The bonus is loaded through its setter before N_AddMuscleCount is restored, so the
        // N_AddMuscleCount setter a few steps later multiplies by the saved bonus; this setter
        // also fires its change events here.
        I_AddMuscleTotalUpValue = PlayerPrefs.GetFloat(GetMemberName(() => addMuscleTotalUpValue), addMuscleTotalUpValue);

        // The setter broadcasts the loaded amount minus the previous field value; on a fresh start
        // the field is 0, so listeners receive the whole saved total as the change.
        I_JiLeiMoneyCount = PlayerPrefs.GetInt(GetMemberName(() => jileiMoneyCount), jileiMoneyCount);

        // Each setter re-saves its string and fires its event, and the N_MuscleCount setter may
        // also raise I_MaxMuscleCount.
        N_MuscleCount = GameTool.GetNumberInfoByString(s_MuscleCount);
        N_AddMuscleCount = GameTool.GetNumberInfoByString(s_AddMuscleCount);
        N_ClickAddMuscle = GameTool.GetNumberInfoByString(s_ClickAddMuscle);

        I_TotalUpInstrumentTimes= PlayerPrefs.GetInt(GetMemberName(() => totalUpInstrumentTimes));
        // Index 0 of the "Muscle" row is the starting muscle, index 1 the per-level click
        // increment and index 2 the base click value.
        string[] settingInfoStr = GameSetting.Instance.GetSettingInfo("Muscle");
      begin_muscleValue = StringUtil.ToInt(settingInfoStr[0]);
        begin_muscleBeilv = StringUtil.ToInt(settingInfoStr[1]);
        begin_muscleClickValue =StringUtil.ToInt(settingInfoStr[2]);

        // The saved click value is replaced by level × increment + base; for example level 4,
        // increment 2 and base 5 give 13.
        N_ClickAddMuscle = GameTool.GetNumberInfoByString((I_MuscleLevel * begin_muscleBeilv + begin_muscleClickValue).ToString());


        // When the tutorial will show, the player gets twenty times the starting muscle; a
        // starting value of 50 adds 1000 to the loaded total.
        if (CanShowTuTorial)
        {
            N_MuscleCount += GameTool.GetNumberInfoByNumber(begin_muscleValue) * 20;
        }


        // Index 0 of this row is the total possible money and indexes 1 and 2 are the two reward
        // values.
        string[] rewardSettingStr = GameSetting.Instance.GetSettingInfo("MuscleNextDayPanel");

        possibleGetMoney = StringUtil.ToFloat(rewardSettingStr[0]);

        rewardValue1 = StringUtil.ToInt(rewardSettingStr[1]);
        rewardValue2 = StringUtil.ToInt(rewardSettingStr[2]);


    }

    public static int I_MuscleLevel
    {
        get { return i_MuscleLevel; }
        set
        {
            i_MuscleLevel = value;
            // The click value is recomputed before the level is saved, using the increment and
            // base that Awake read from settings.
            N_ClickAddMuscle = GameTool.GetNumberInfoByString((I_MuscleLevel * begin_muscleBeilv + begin_muscleClickValue).ToString());
            PlayerPrefs.SetInt(GetMemberName(() => i_MuscleLevel), i_MuscleLevel);
        }
    }

    public static NumberInfo N_MuscleCount
    {
        get { return n_MuscleCount; }
        set
        {
            n_MuscleCount = value;
            s_MuscleCount = n_MuscleCount.showInfo;
            PlayerPrefs.SetString(GetMemberName(() => s_MuscleCount), s_MuscleCount);
            // Tracks the all-time peak: the saved maximum only rises, so spending muscle does not
            // lower it.
            if (n_MuscleCount.showNumber > I_MaxMuscleCount)
            {
                I_MaxMuscleCount = (float)n_MuscleCount.showNumber;
            }
            EventManager.OnMuscleValueChange.BroadCastEvent();
        }
    }

    // Peak muscle, and the instruments whose icon has dropped (ShopSkinsInfo).
    public static float I_MaxMuscleCount
    {
        get { return PlayerPrefs.GetFloat("I_MaxMuscleCount", 0); }
        set { PlayerPrefs.SetFloat("I_MaxMuscleCount", value); }
    }

    /// <summary>
    /// Counts instruments whose PlayerPrefs key (name + ID + "DropItemState") equals 1, reading the
    /// key for each instrument on every access.
    /// </summary>
    public static int I_UnlockDropItem
    {
        get { return InstrumentDBModel.Instance.GetList().FindAll(d => PlayerPrefs.GetInt(d.name + d.ID + "DropItemState", 0) == 1).Count; }
    }

    public static NumberInfo N_AddMuscleCount
    {
        get { return n_AddMuscleCount; }
        set
        {
            n_AddMuscleCount = value;
            s_AddMuscleCount = n_AddMuscleCount.showInfo;
            // The multiplier is the bonus plus autoTimeAddValue, falling back to 1 when that sum
            // is zero or less: bonus 0 with auto 0 gives ×1, and bonus 1.5 with auto 2 gives ×3.5.
            realAddMuscleValue = N_AddMuscleCount * (I_AddMuscleTotalUpValue+autoTimeAddValue <= 0 ? 1f : I_AddMuscleTotalUpValue + autoTimeAddValue);
            PlayerPrefs.SetString(GetMemberName(() => s_AddMuscleCount), s_AddMuscleCount);
            EventManager.OnMuscleAddValueChange.BroadCastEvent();
        }
    }

    public static float I_MoneyCount
    {
        get { return i_MoneyCount; }
        set
        {
            i_MoneyCount = value;
            PlayerPrefs.SetFloat(GetMemberName(() => i_MoneyCount), i_MoneyCount);
            EventManager.OnMoneyValueChange.BroadCastEvent();
        }
    }
    public static int I_DiamondCount
    {
        get { return i_DiamondCount; }
        set
        {
            i_DiamondCount = value;
            PlayerPrefs.SetInt(GetMemberName(() => i_DiamondCount), i_DiamondCount);
            EventManager.OnDiamondValueChange.BroadCastEvent();
        }
    }

    public static int I_CurrentClickMuscleStateValue
    {
        get { return i_CurrentClickMuscleStateValue; }
        set
        {
            i_CurrentClickMuscleStateValue = value;
            PlayerPrefs.SetInt(GetMemberName(() => i_CurrentClickMuscleStateValue), i_CurrentClickMuscleStateValue);
        }
    }

    public static NumberInfo N_ClickAddMuscle
    {
        get { return n_ClickAddMuscle; }
        set
        {
            n_ClickAddMuscle = value;
            s_ClickAddMuscle = n_ClickAddMuscle.showInfo;
            PlayerPrefs.SetString(GetMemberName(() => s_ClickAddMuscle), s_ClickAddMuscle);
            EventManager.OnClickMuscleAddValueChange.BroadCastEvent();
        }
    }

    public static int I_UnLockScreenNumber
    {
        get { return i_UnLockScreenNumber; }
        set
        {
            i_UnLockScreenNumber = value;
            PlayerPrefs.SetInt(GetMemberName(() => i_UnLockScreenNumber), i_UnLockScreenNumber);
            EventManager.OnUnLockSceneNumberValueChange.BroadCastEvent();
        }
    }


    public static int I_JiLeiMoneyCount
    {
        get
        {
            return jileiMoneyCount;
        }
        set
        {
            int oldValue = jileiMoneyCount;
            jileiMoneyCount = value;
            PlayerPrefs.SetInt(GetMemberName(() => jileiMoneyCount), jileiMoneyCount);
            // Listeners get the change, not the new total: going from 120 to 150 broadcasts 30.
            EventManager.OnJiLeiMoneyCountValueChange.BroadCastEvent(jileiMoneyCount-oldValue);
        }
    }

    public static float I_AddMuscleTotalUpValue
    {
        get
        {
            return addMuscleTotalUpValue;
        }
        set
        {
            addMuscleTotalUpValue = value;
            PlayerPrefs.SetFloat(GetMemberName(() => addMuscleTotalUpValue), addMuscleTotalUpValue);
            // Recomputes only when the per-second count already has a display string; otherwise
            // realAddMuscleValue is left for the N_AddMuscleCount setter to build.
            if (!string.IsNullOrEmpty(n_AddMuscleCount.showInfo))
            {
                realAddMuscleValue = N_AddMuscleCount * (I_AddMuscleTotalUpValue + autoTimeAddValue <= 0 ? 1f : I_AddMuscleTotalUpValue + autoTimeAddValue);
            }
            // Both events fire even when the recomputation was skipped.
            EventManager.OnAllAddMuscleTempValueChange.BroadCastEvent();
            EventManager.OnMuscleAddValueChange.BroadCastEvent();
        }
    }

    public static int begin_muscleValue = 0;
    public static int begin_muscleBeilv = 0;
    public static int begin_muscleClickValue = 0;
    static int totalUpInstrumentTimes = 0;//记录升级器械总次数
    public static int I_TotalUpInstrumentTimes
    {
        get
        {
            return totalUpInstrumentTimes;
        }
        set
        {
            totalUpInstrumentTimes = value;
            PlayerPrefs.SetInt(GetMemberName(() => totalUpInstrumentTimes), totalUpInstrumentTimes);
        }
    }


    /// <summary>
    /// 获得名字
    /// </summary>
    public static string GetMemberName<T>(Expression<System.Func<T>> memberExpression)
    {
        // The lambda body must be a plain member access such as () => field; any other body makes
        // this cast throw InvalidCastException. Only the simple member name is returned, with no
        // class prefix.
        MemberExpression expressionBody = (MemberExpression)memberExpression.Body;
        return expressionBody.Member.Name;
    }

    public static Dictionary<string, BodySizeCmShowData> sizeCM_Dic = new Dictionary<string, BodySizeCmShowData>();

    public static bool CanShowTuTorial
    {
        get {

            // Returns true only when IS_SHOW_TUTORIAL is 0 or unset; inside the editor
            // IS_EDITOR_SHOW_TUTORIAL must also be nonzero, so editor runs skip the tutorial
            // unless that key is set.
            if (PlayerPrefs.GetInt("IS_SHOW_TUTORIAL", 0) == 0)
            {
                if (Application.isEditor && PlayerPrefs.GetInt("IS_EDITOR_SHOW_TUTORIAL") == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
       
    }


}
