/*
 * Drives one row of the venue list. InitInfo binds the row's child widgets, restores this venue's
 * level, unlock and selection flags from PlayerPrefs under keys built from the venue name, and
 * fills in the logo, name and bonus text. UpdateUI then chooses between the lock button and the
 * equip label. OnClickLock buys the venue and hands its bonus to WorkSkillManager.
 * onClickChangeScene has PlacePlane clear every row before marking this one, so at most one venue
 * stays selected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlaceInfo : UIBaseChild
{
    /// <summary>
    /// Keys passed to _Get to find the row's child widgets once BindUI has run.
    /// </summary>
    readonly string _mImgLogo = "_mImgLogo";
    readonly string _mTextName = "_mTextName";
    readonly string _mTextLevel = "_mTextLevel";
    readonly string _mTextAddValue = "_mTextAddValue";
    readonly string _mTextSpend = "_mTextSpend";
    readonly string _mBtnLevelUp = "_mBtnLevelUp";
    readonly string _mBtnLock = "_mBtnLock";
    readonly string _mTextUp = "_mTextUp";
    readonly string _mTextLockSpend = "_mTextLockSpend";
    readonly string _mTextBuffValue = "_mTextBuffValue";
    readonly string _mTextCostLessValue = "_mTextCostLessValue";
    readonly string _mBtnChange = "_mBtnChange";
    readonly string _mTextChange = "_mTextChange";

    string itemName = "";
    string upInsName = "";
    int level = 1;
    float buffValue = 1;
    float costLessValue = 1;
    float learnUpBuffAll = 1;

    PlaceEntity data = null;

    int needSpend = 0;   //需要花费
    int isUnLock = 0;
    int isSelect = 0;

    /// <summary>
    /// The setter writes through to PlayerPrefs, while InitInfo loads into the field directly; the
    /// key is built from data.name, so data must be set first.
    /// </summary>
    int Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
            PlayerPrefs.SetInt(data.name + "_Level", level);
        }
    }

   
    int IsSelect
    {
        get
        {
            return isSelect;
        }

        set
        {
            isSelect = value;
            PlayerPrefs.SetInt(data.name + "_isSelect", isSelect);
        }
    }

    /// <summary>
    /// 0 means locked and 1 unlocked; IsSelect uses the same 0/1 form, with 1 for the venue shown
    /// as the backdrop.
    /// </summary>
    int IsUnLock   //是否解锁
    {
        get
        {
            return isUnLock;
        }

        set
        {
            isUnLock = value;
            PlayerPrefs.SetInt(data.name + "_isUnLock", isUnLock);
        }
    }

    public void  InitInfo(PlaceEntity placeEntity)
    {
        BindUI();

        data = placeEntity;

        if (data.methodBuff != 0) {
            upInsName = InstrumentManager.Instance.GetInstrumentData(data.methodBuff).name;
        }

        level = PlayerPrefs.GetInt(data.name + "_Level", 1);
        // Going through the setters writes each loaded value straight back under the same key.
        IsUnLock = PlayerPrefs.GetInt(data.name + "_isUnLock", 0);
        IsSelect = PlayerPrefs.GetInt(data.name + "_isSelect", 0);

        // Resources.Load takes paths without an extension, so a spriteName of "gym.png" loads
        // logoPath + "gym".
        string name = data.spriteName.Replace(".png", "");
        _Get<Image>(_mImgLogo).sprite = Resources.Load<Sprite>(PlaceManager.Instance.logoPath + name);

        _Get<Text>(_mTextName).text = data.name;

        // buffType 1 is an efficiency multiplier and 2 is an upgrade discount shown as a percent,
        // so a buffValue of 0.2 shows 20%.
        if (data.buffType == 1)
        {
            _Get<Text>(_mTextAddValue).text = $"{upInsName}健身效率x{data.buffValue}";
        }
        else if (data.buffType == 2)
        {
            _Get<Text>(_mTextAddValue).text = $"{upInsName}升级便宜{data.buffValue * 100}%";
        }

        // methodBuff 0 means the bonus covers all equipment, so this replaces the per-instrument
        // text set above.
        if (data.methodBuff == 0) {
            if (data.buffType == 1)
            {
                _Get<Text>(_mTextAddValue).text = $"全体器材健身效率x{data.buffValue}";
            }
            else if (data.buffType == 2)
            {
                _Get<Text>(_mTextAddValue).text = $"全体器材升级便宜{data.buffValue * 100}%";
            }
        }

        UpdateUI();
    }

    public void UpdateUI()
    {
        if (IsUnLock == 1)
        {
            _Get<Button>(_mBtnLock).gameObject.SetActive(false);

            if (IsSelect == 1)
            {
                _Get<Text>(_mTextChange).text = $"已装备";
            }
            else
            {
                _Get<Text>(_mTextChange).text = $"更换";
            }
        }
        else
        {
            _Get<Button>(_mBtnLock).gameObject.SetActive(true);
            // The button is green when the venue is affordable and grey otherwise; PlacePlane
            // reruns this whenever money changes.
            if (GlobalData.I_MoneyCount >= data.costMoney)
            {
                _Get<Button>(_mBtnLock).GetComponent<Image>().color = new Color32(52, 178, 99, 255);
                _Get<Text>(_mTextUp).text = "花费" + data.costMoney;
            }
            else
            {
                _Get<Button>(_mBtnLock).GetComponent<Image>().color = new Color32(111, 111, 111, 255);
                _Get<Text>(_mTextUp).text = string.Format("需要{0}", data.costMoney);
            }
        }
    }

    void OnClickLock()   //点击解锁按钮
    {
        // Buying needs enough money and a venue that is still locked; any other case falls to the
        // hint hand below.
        if (GlobalData.I_MoneyCount >= data.costMoney && IsUnLock == 0)
        {
            SDKLogManager.SendOnceEvent("FirstBuyPlace");

            GlobalData.I_MoneyCount -= data.costMoney;
            IsUnLock = 1;

            GlobalData.I_UnLockScreenNumber++;
            WorkSkillManager.Instance.LearnSkill(data.methodBuff, data.buffType, data.buffValue); 

            MonoSingleton<TipPanel>.Instance.ShowUITip(Language.GetLanguage("TIP_UNLOCK_SCCESSFUL"), TipType.MessageTip);

            UpdateUI();

            // Random.value lies in [0,1], so this passes with a chance of about possibleGetMoney:
            // with 0.3 it passes for values above 0.7. The integer Random.Range never returns
            // rewardValue2 itself.
            if (UnityEngine.Random.value > 1 - GlobalData.possibleGetMoney)
            {
                GlobalTimer.Instance.AddTimer(0.5f, () =>
                {
                    int value1 = UnityEngine.Random.Range(GlobalData.rewardValue1, GlobalData.rewardValue2);
                    GlobalData.I_JiLeiMoneyCount += value1;
                }, false);
            }

        }
        else
        {
            MonoSingleton<PlacePlane>.Instance.ClickShowHand();
        }
    }

    void onClickChangeScene() {
        // Clearing every row, this one included, before setting the flag leaves exactly this venue
        // selected.
        MonoSingleton<PlacePlane>.Instance.ChangeAllToNotSelect();
        IsSelect = 1;
        _Get<Text>(_mTextChange).text = $"已装备";

        RolePanel.Instance.ChangeImgBG(PlaceManager.Instance.scenePath + data.spriteName);
    }

    public void ChangeStateToNotSelect() {   
        IsSelect = 0;
        _Get<Text>(_mTextChange).text = $"更换";
    }

}
