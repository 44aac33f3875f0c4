/*
 * One purchasable upgrade row whose strength grows with its level. A purchase needs at least as
 * many unlocked scenes as the current level and enough money. After the player confirms, it
 * deducts the cost, applies rewardValue × Level as a bonus of the row's rewardType, then raises
 * the level. The level is saved in PlayerPrefs under a key built from the row's name label text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SportManLevelUp : UIBaseChild
{
    private readonly string _mBtnLevelUp = "_mBtnLevelUp";
    private readonly string _mTextInfo = "_mTextInfo";
    private readonly string _mTextCount = "_mTextCount";
    private readonly string _mTextName = "_mTextName";
    private readonly string _mImgIcon = "_mImgIcon";
    private readonly string _mImgCanLevelup = "_mImgCanLevelup";

    /// <summary>
    /// The setter saves every change. Rows whose name labels have identical text share one saved
    /// level.
    /// </summary>
    public int Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
            PlayerPrefs.SetInt(this.m_name + "_Level",level);
        }
    }

    private int level = 1;
    private GymassistantEntity data;

    private string m_name;
    private string m_upValueName;

    public void InitData(GymassistantEntity data)
    {
        BindUI();
        this.data = data;
        // The authored label texts are read here: the name becomes the save key and the info text
        // becomes a format template. They must be captured before UpdateUI overwrites the info
        // label.
        m_name = this._Get<Text>(_mTextName).text;
        m_upValueName = this._Get<Text>(_mTextInfo).text;
        // Falls back to the field default of 1 when nothing is saved.
        Level = PlayerPrefs.GetInt(this.m_name + "_Level", level);
        UpdateUI();
    }

    public void UpdateUI()
    {
        this._Get<Text>(_mTextInfo).text = string.Format(m_upValueName, data.rewardValue * Level);
        this._Get<Text>(_mTextCount).text = data.cost.ToString();
        // Example: with 2 scenes unlocked, the upgrade marker shows at Level 1 or 2 and hides from
        // Level 3.
        if(GlobalData.I_UnLockScreenNumber >= Level)
        {
            this._Get<Image>(_mImgCanLevelup).gameObject.SetActive(true);
        }
        else
        {
            this._Get<Image>(_mImgCanLevelup).gameObject.SetActive(false);
        }
    }

    void OnClickUp()
    {
        if(GlobalData.I_UnLockScreenNumber < Level)
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip("解锁场景数量不够", TipType.MessageTip);
            return;
        }
        if (GlobalData.I_MoneyCount >= data.cost)
        {
            // Money is deducted only if the confirm dialog runs this action. Level is read when
            // the action runs, not when the row is clicked.
            System.Action action = () =>
            {
                GlobalData.I_MoneyCount -= data.cost;
                if (data.rewardType == 2)
                {
                    // rewardValue × 100 × Level / 100f comes out to rewardValue × Level as a
                    // float, for example 5 × 100 × 2 / 100f = 10.
                    GlobalData.I_AddMuscleTotalUpValue += data.rewardValue * 100 * Level / 100f;
                }
                else if (data.rewardType == 3)
                {
                    InstrumentManager.Instance.UpAllInstrumentLevel(data.rewardValue * Level, true);
                }
                SuccessfulPanel.Instance.ShowUI( "", string.Format(m_upValueName, data.rewardValue * Level),_Get<Image>(_mImgIcon).sprite);
                // Raising the level goes through the setter, so it is saved before the row
                // refreshes.
                Level++;
                UpdateUI();
            };
            MonoSingleton<ConfirmPanel>.Instance.ShowUI(string.Format("是否花费{0}钞票\n立即获得{1}", data.cost, string.Format(m_upValueName, data.rewardValue * Level)),
                action, null);
        }
        else
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip($"钞票不够哦,兼职可赚取钞票", TipType.MessageTip);
            MonoSingleton<SportManPanel>.Instance.ClickShowHand();
        }
    }
}
