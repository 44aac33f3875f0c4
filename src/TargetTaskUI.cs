/*
 * One row of a body-size target. A level stored per target in PlayerPrefs sets the current
 * centimetre window, from StartSize + (Level - 1) * EachRewardSize up to StartSize + Level *
 * EachRewardSize. Progress is measured against the shared BodySizeCmShowData value. Claiming a
 * reward marks the current level as claimed, advances the level, pays MoneyReward and refreshes
 * the panel. The go-to button closes the panel and opens the muscle section instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class TargetTaskUI : UIBaseChild
{
    readonly string _mImgLogo = "_mImgLogo";
    readonly string _mTextInfo1 = "_mTextInfo1";
    readonly string _mTextInfo2 = "_mTextInfo2";
    readonly string _mImgRewardLogo = "_mImgRewardLogo";
    readonly string _mTextCount = "_mTextCount";
    readonly string _mImgBar = "_mImgBar";

    readonly string _mBtnClick = "_mBtnClick";
    readonly string _mBtnGoTo = "_mBtnGoTo";
    readonly string _mTextTaskState = "_mTextTaskState";
    readonly string _mTextFinish = "_mTextFinish";

    SizeRewardEntity data;

    /// <summary>
    /// 下个体型等级的厘米值
    /// </summary>
    private float NextCMSize
    {
        // Example: StartSize 20, EachRewardSize 5 and Level 3 give a next target of 35, while
        // OrginCMSize is 30.
        get { return data.StartSize + Level * data.EachRewardSize; }
    }
    /// <summary>
    /// 当前体型等级的厘米值
    /// </summary>
    private float OrginCMSize
    {
        get { return data.StartSize + (Level - 1) * data.EachRewardSize; }
    }

    /// <summary>
    /// 体型阶位
    /// </summary>
    private int Level
    {
        // The default of 1 makes the first target StartSize + EachRewardSize.
        get { return PlayerPrefs.GetInt(data.Name + "_CM_Level", 1); }
        set
        {
            // Once the current level's starting value reaches MaxSize, writes are ignored. With
            // start 20, step 5 and max 30, Level stays at 3.
            if (OrginCMSize >= data.MaxSize)
            {
                return;
            }
            PlayerPrefs.SetInt(data.Name + "_CM_Level", value);
        }
    }
    /// <summary>
    /// 是否领取奖励状态
    /// </summary>
    public bool IsGetReward
    {
        get
        {
            // The key includes Level, so each level has its own claimed flag. After Level
            // increases, this reads the new level's flag.
            if (PlayerPrefs.GetInt(data.Name + "_CM_IsGetReward" + Level, 0) == 0)
            {
                return false;
            }
            return true;

        }
        set
        {
            PlayerPrefs.SetInt(data.Name + "_CM_IsGetReward" + Level, value?1:0);
            // TargetPanel listens for this event and recomputes its red dot.
            EventManager.OnTargetSizeQuestStateChange.BroadCastEvent();
        }
    }

    BodySizeCmShowData bodySizeData;

    public bool IsFinish
    {
        get
        {
            // A row counts as finished only when the shared centimetre value has reached the next
            // target and this level is still unclaimed.
            if (bodySizeData.CurrentCMShowValue >= NextCMSize && !IsGetReward)
            {
                return true;
            }
            return false;
        }
    }

    public void InitInfo(SizeRewardEntity data)
    {
        BindUI();

        this.data = data;
        // TargetPanel must have registered this entry first; otherwise the dictionary lookup
        // throws.
        bodySizeData = GlobalData.sizeCM_Dic[data.TargetName];
        _Get<Text>(_mTextInfo1).text = data.Name;


        _Get<Image>(_mImgLogo).sprite = Resources.Load<Sprite>(TargetPanel.Instance.logoPath + data.SpriteName);
        UpdateUI();
    }

    public void UpdateUI()
    {
        _Get<Text>(_mTextFinish).gameObject.SetActive(false);
        _Get<Text>(_mTextInfo2).text = string.Format("当前{0}cm  目标{1}cm", bodySizeData.CurrentCMShowValue, NextCMSize);
        _Get<Text>(_mTextCount).text = data.MoneyReward.ToString();
        // Progress within the current window. For example, current 32, origin 30 and step 5 give
        // 0.4. Image.fillAmount clamps the result to the range 0 to 1.
        _Get<Image>(_mImgBar).fillAmount = (bodySizeData.CurrentCMShowValue - OrginCMSize) * (1f/ data.EachRewardSize);


        // When the level is unclaimed, exactly one of the claim and go-to buttons is shown. When
        // it is claimed, both are hidden, the bar is full and the finished text appears.
        if (!IsGetReward)
        {
            _Get<Button>(_mBtnClick).gameObject.SetActive(IsFinish);
            _Get<Button>(_mBtnGoTo).gameObject.SetActive(!IsFinish);
        }
        else
        {
            _Get<Button>(_mBtnClick).gameObject.SetActive(false);
            _Get<Button>(_mBtnGoTo).gameObject.SetActive(false);
            _Get<Image>(_mImgBar).fillAmount = 1;
            _Get<Text>(_mTextInfo2).text = string.Format("当前{0}cm  目标{1}cm", bodySizeData.CurrentCMShowValue, data.StartSize + Level * data.EachRewardSize);
            _Get<Text>(_mTextFinish).gameObject.SetActive(true);
        }
    }

    void OnClickGetReward()
    {
        if (!IsGetReward)
        {
            if (IsFinish)
            {
                // The flag is written before Level++, so it records the level that was just
                // claimed. If Level cannot advance because the maximum is reached, the flag stays
                // true and the row shows as finished.
                IsGetReward = true;
                Level++;
                TargetPanel.Instance.CheckTargetSizeRedPoint();
                GlobalData.I_MoneyCount = GlobalData.I_MoneyCount + data.MoneyReward;
                TipPanel.Instance.ShowUITip("获得钞票+" + data.MoneyReward, TipType.MessageTip);

                // Plays a money collect effect that flies from the claim button to TargetPanel's
                // money label.
                CollectEffectPanel.Instance.ShowCollectEffect(_Get<Button>(_mBtnClick).transform, TargetPanel.Instance._Get<Text>(TargetPanel.Instance.mTextMoney).transform, CollectEffectPanel.IconType.Money, true);
                TargetPanel.Instance.UpdateUI();
                UpdateUI();

                //土豪点击领取成就次数
                SDKLogManager.SendOnceEvent("FirstGetTargetReward");
            }
        }
        else
        {
            Debug.Log("该任务奖励已领取");
        }
    }

    /// <summary>
    /// 关闭界面去往设置体型的position
    /// </summary>
    void OnClickGoTo()
    {
        // Hides the target panel, then opens the muscle section through BottomPanel.
        TargetPanel.Instance.HideUI();
        BottomPanel.Instance.OnClickMuscle(true);
    }
}
