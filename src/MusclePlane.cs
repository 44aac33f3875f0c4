/*
 * Muscle level-up panel: the player ticks body parts and spends muscle through MuscleManager, and
 * those parts grow. After enough paid level-ups it may offer a rewarded-video button granting one
 * or two free levels. That offer is capped per day by a persisted counter, which the day-passed
 * event resets. Update shows or hides the button each frame, while UpdateUI and CheckMuscle
 * refresh the labels and swap the level-up button for the lock when muscle changes. Start reads
 * the interval, daily cap and minimum level from settings.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MusclePlane : UIBase<MusclePlane>
{
    readonly string mTextLevel = "mTextLevel";
    readonly string mTextDes = "mTextDes";
    readonly string mTextAddValue = "mTextAddValue";
    public readonly string mBtnCilck = "mBtnCilck";
    readonly string mTextSpend = "mTextSpend";
    readonly string mGOLock = "mGOLock";
    readonly string mTextSpend2 = "mTextSpend2";
    readonly string mBtnLevelUpValue = "mBtnLevelUpValue";
    readonly string mTextLevelValueInfo = "mTextLevelValueInfo";
    readonly string mGOVideo = "mGOVideo";
    List<int> info = new List<int>();
    List<int> temp = new List<int>();


    public BodyAddItem[] bodyAddItems;
    public int i_CurrentSelectBodyPart ;
    /// <summary>
    /// Turns off the base class's show effect for this panel.
    /// </summary>
    private MusclePlane() : base()
    {
        isShowUIEffect = false;
    }
    /// <summary>
    /// Counts paid level-ups since the free button was last offered; compared against jianGeIndex.
    /// </summary>
    int currentLevelUpMuscleTime;
    bool isShowFreeBtn;
    int maxShowFreeButtonTimes;

    /// <summary>
    /// Free levels granted by the video: 1 or 2, chosen at random when the button is offered.
    /// </summary>
    int currentRandomIndex = 1;
    /// <summary>
    /// Stored in PlayerPrefs so the daily cap survives restarts.
    /// </summary>
    int TodayShowFreeButtonTimes
    {
        get
        {
            return PlayerPrefs.GetInt("TodayShowFreeButtonTimes", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TodayShowFreeButtonTimes", value);
        }
    }
    int jianGeIndex;
    int needLevel;
    private void Start()
    {
        BindUI();
        EventManager.OnMuscleValueChange.AddEventHandler(CheckMuscle);
        EventManager.OnPassAtLastOneDay.AddEventHandler(() => 
        {
            TodayShowFreeButtonTimes = 0;
        });
        string[] setting = MonoSingleton<GameSetting>.Instance.GetSettingInfo(this.GetType().Name);
        jianGeIndex = StringUtil.ToInt(setting[0]);
        maxShowFreeButtonTimes = StringUtil.ToInt(setting[1]);
        needLevel = StringUtil.ToInt(setting[2]);

    }
    /// <summary>
    /// Seconds the free button stays up once the player has enough muscle to level up normally.
    /// </summary>
    float timer = 3.0f;
    private void Update()
    {
        // The button can stay up only while the level reaches needLevel and today's offers are
        // under the cap; otherwise it is hidden at once.
        if (isShowFreeBtn && 
            GlobalData.I_MuscleLevel >= needLevel
            && TodayShowFreeButtonTimes < maxShowFreeButtonTimes)
        {
            // While muscle is at or below the cost, the button stays and the countdown restarts at
            // 3 s; with more muscle it disappears after 3 s.
            if (GlobalData.N_MuscleCount <= MonoSingleton<MuscleManager>.Instance.needMuscleUpValue)
            {
                isShowFreeBtn = true;
                timer = 3.0f;
            }
            else
            {
                timer -= Time.deltaTime;
                if (timer <= 0)
                {
                    isShowFreeBtn = false;
                }
            }
            _Get<Text>(mTextLevelValueInfo).text = "等级\n+" + currentRandomIndex;
        }
        else
        {
            isShowFreeBtn = false;
        }
        // orginState remembers the previous frame's visibility, so the effect plays only when the
        // button turns on, not every frame.
        if (isShowFreeBtn!= orginState)
        {
            orginState = isShowFreeBtn;
            if(orginState)
            {
                CollectEffectPanel.Instance.ShowLiHuaEffect(_Get<Button>(mBtnLevelUpValue).transform, 1.0f);
            }
                
        }
        _Get<Button>(mBtnLevelUpValue).gameObject.SetActive(isShowFreeBtn);
    }
    public override void ShowUI()
    {
        base.ShowUI();
        UpdateUI();
    }

    void CheckMuscle()
    {
        // Skipped while the panel is hidden; UpdateUI calls this again on show.
        if (isThisUIShow)
        {
            if (GlobalData.N_MuscleCount >= MonoSingleton<MuscleManager>.Instance.needMuscleUpValue )
            {
                _Get<Button>(mBtnCilck).gameObject.SetActive(true);
                _Get<GameObject>(mGOLock).gameObject.SetActive(false);
            }
            else
            {
                _Get<Button>(mBtnCilck).gameObject.SetActive(false);
                _Get<GameObject>(mGOLock).gameObject.SetActive(true);
                // Copies the cost label onto the locked view so both show the same amount.
                _Get<Text>(mTextSpend2).text = _Get<Text>(mTextSpend).text;
            }
        }
    }
    public void UpdateUI()
    {
        // Opening the panel while short of muscle at a high enough level offers the free button;
        // Update then applies the daily cap.
        if (GlobalData.N_MuscleCount <= MonoSingleton<MuscleManager>.Instance.needMuscleUpValue
           && GlobalData.I_MuscleLevel >= needLevel)
        {
            isShowFreeBtn = true;
        }
        else
        {
            timer = 3.0f;
        }
        _Get<Text>(mTextLevel).text = $"肌肉等级Lv.{GlobalData.I_MuscleLevel}";
        _Get<Text>(mTextSpend).text = MonoSingleton<MuscleManager>.Instance.needMuscleUpValue.showInfo;
        CheckMuscle();
    }

    void OnClickResertBodySize()
    {
        // Resets every joint, movable joint, virtual joint and size record, charging 200 money and
        // returning some muscle. With too little money it shows a tip and points at the part-time
        // button instead.
        MonoSingleton<ConfirmPanel>.Instance.ShowUI($"是否花费200钞票重置身材吗？\n会返回一定数量肌肉值", () =>
        {
            int needMoney = 200;
            //花费钱，刷新身材
            if (GlobalData.I_MoneyCount < needMoney)
            {
                MonoSingleton<TipPanel>.Instance.ShowUITip("钞票不足，兼职可赚取钞票", TipType.MessageTip);
                JianZhiButtonState.Instance.ClickShowHand();
            }
            else
            {
                GlobalData.I_MoneyCount -= needMoney;
                foreach (JointData jointData in PlayerSpineConfig.Instance.jointInfoDic.Values)
                {
                    jointData.ResetData(false);
                }
                foreach (MoveJointData moveJointData in PlayerSpineConfig.Instance.moveJointInfoDic.Values)
                {
                    moveJointData.ResetData();
                }
                foreach (JointData jointData in VirtualSpineConfig.Instance.virtualJointInfo.Values)
                {
                    jointData.ResetData(true);
                }
                foreach (BodySizeCmShowData sizeData in GlobalData.sizeCM_Dic.Values)
                {
                    sizeData.ResetData();
                }
                // The refund is startMuscleValue × (1.75^level − 1) × 0.75, using a fixed 1.75
                // ratio. For example, base 100 at level 2 gives 100 × 2.0625 × 0.75 ≈ 154.69.
                NumberInfo value = GameTool.GetNumberInfoByNumber(MonoSingleton<MuscleManager>.Instance.startMuscleValue * ((1 - Mathf.Pow(1.75f, GlobalData.I_MuscleLevel)) / (-1.33333334f)));
                GlobalData.N_MuscleCount += value;
                MonoSingleton<TipPanel>.Instance.ShowUITip("身体已重置,返还了" + value.showInfo+"肌肉值" , TipType.MessageTip);
            }
        });
    }

    public void LevelBodyUp(bool isFree = false)
    {
        if (GlobalData.N_MuscleCount >= MonoSingleton<MuscleManager>.Instance.needMuscleUpValue | isFree)
        {
            // At least i_MaxCanSelectBodyPart parts must be ticked; this is checked before
            // anything is spent.
            if (i_CurrentSelectBodyPart < GlobalData.i_MaxCanSelectBodyPart)
            {
                MonoSingleton<TipPanel>.Instance.ShowUITip("至少选择三个部位", TipType.MessageTip);
                return;
            }
            if (!isFree)
                CollectEffectPanel.Instance.ShowHealthEffect(_Get<Button>(mBtnCilck).transform,1.0f);
            _Get<Text>(mTextLevel).GetComponent<Animation>().Play();
            // Level and cost are updated before the part list is built, so UpdateUI below shows
            // the new cost.
            MonoSingleton<MuscleManager>.Instance.LevelUp(isFree);

            MonoSingleton<MuscleManager>.Instance.bodyUpList = new List<string>();

            // Toggle i maps to bodyPart[i], so bodyAddItems must not be longer than bodyPart. The
            // Contains check keeps the doubled "UP_BODY" once, so toggles 2 and 3 both on add it a
            // single time.
            for (int i = 0; i < bodyAddItems.Length; i++)
            {
                if (bodyAddItems[i].toggle.isOn)
                {
                    if(!MonoSingleton<MuscleManager>.Instance.bodyUpList.Contains(MonoSingleton<MuscleManager>.Instance.bodyPart[i]))
                        MonoSingleton<MuscleManager>.Instance.bodyUpList.Add(MonoSingleton<MuscleManager>.Instance.bodyPart[i]);
                }
            }
            MonoSingleton<MuscleManager>.Instance.LevelUpBody();

            // Applies only past needLevel and when no offer is showing. The button is offered
            // after jianGeIndex paid level-ups under the daily cap, or whenever muscle falls to
            // the cost or below; Update still hides it once the cap is reached. Any other level-up
            // hides it.
            if (GlobalData.I_MuscleLevel > needLevel && !isShowFreeBtn)
            {
                currentLevelUpMuscleTime++;
                if ((currentLevelUpMuscleTime >= jianGeIndex && TodayShowFreeButtonTimes < maxShowFreeButtonTimes) 
                    || (GlobalData.N_MuscleCount <= MonoSingleton<MuscleManager>.Instance.needMuscleUpValue))
                {
                    isShowFreeBtn = true;
                    float value = UnityEngine.Random.value;
                    currentRandomIndex = value > 0.5f ? 2 : 1;
                    timer = 3.0f;
                    currentLevelUpMuscleTime = 0;
                }
                else
                {
                    isShowFreeBtn = false;
                }
            }
            else
            {
                isShowFreeBtn = false;
            }
            UpdateUI();
            MonoSingleton<TipPanel>.Instance.ShowUITip(Language.GetLanguage("LEVEL_UP_SUCCESSFUL"), TipType.MessageTip);
        }
        else
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip(Language.GetLanguage("NOT_REACH_CONDITION"), TipType.MessageTip);
        }
    }

    public void OnClickLevelUP()
    {
        LevelBodyUp();
    }

    void OnClickClear()
    {
        for (int i = 0; i < bodyAddItems.Length; i++)
        {
            bodyAddItems[i].toggle.isOn = false;
        }
    }
    void OnDestroy() 
    {
        EventManager.OnMuscleValueChange.RemoveEventHandler(CheckMuscle);
    }

    bool orginState;
    public void OnClickLevelValue()
    {
        if (i_CurrentSelectBodyPart < GlobalData.i_MaxCanSelectBodyPart)
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip("至少选择三个部位", TipType.MessageTip);
            return;
        }
        // Clears any earlier callback so only this reward runs.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () =>
        {
            LevelBodyUp(true);
            // A roll of 2 grants a second free level 0.5 s later through GlobalTimer.
            if (currentRandomIndex == 2)
            {
                GlobalTimer.Instance.AddTimer(0.5f, () =>
                {
                    LevelBodyUp(true);
                });
            }
            UpdateUI();
            // Each completed video uses up one of today's offers.
            TodayShowFreeButtonTimes++;
        };
        // In the editor or with TestState 1, the reward is granted directly without an ad.
        if (Application.isEditor||PlayerPrefs.GetInt("TestState", 0) == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
            return;
        }

        MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击升级肌肉视频次数按钮");
    }
}
