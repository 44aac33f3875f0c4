/*
 * Drives one instrument row of the upgrade list from an InstrumentData. InitInfo binds the UI,
 * hooks press and release of the level-up button to RolePanel, loads the logo and calls UpdateUI.
 * UpdateUI picks which button and labels to show from the player's muscle level and muscle total.
 * A normal level-up goes through InstrumentManager and may then offer a free +1 or a video +5
 * upgrade by setting VideoLevelUpIndex, which OnClickLevelValue redeems without spending muscle
 * and then clears.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 器械
/// </summary>
public class InstrumentInfo : UIBaseChild
{

    public readonly string _mImgLogo = "_mImgLogo";
    readonly string _mTextName = "_mTextName";
    readonly string _mTextLevel = "_mTextLevel";
    readonly string _mTextDes = "_mTextDes";
    readonly string _mTextAddValue = "_mTextAddValue";
    readonly string _mTextSpend = "_mTextSpend";
    public readonly string _mBtnLevelUp = "_mBtnLevelUp";
    readonly string _mBtnLock = "_mBtnLock";
    readonly string _mTextUp = "_mTextUp";
    readonly string _mTextBuffValue = "_mTextBuffValue";
    readonly string _mTextCostLessValue = "_mTextCostLessValue";
    readonly string _mBtnLevelUpValue = "_mBtnLevelUpValue";
    readonly string _mTextLevelValueInfo = "_mTextLevelValueInfo";
    readonly string _mGOVideo = "_mGOVideo";

    readonly string _mGOLockLogo= "_mGOLockLogo";
    readonly string _mTextLabelUp = "_mTextLabelUp";

    InstrumentData data;
    bool isUp = false;

    public void InitInfo(InstrumentData data)
    {

        BindUI();

        // Press and release go to RolePanel with the instrument ID, separately from the
        // OnClickLevelUp handler.
        _Get<Button>(_mBtnLevelUp).GetComponent<ButtonAction>().pointDown_Action = () =>
        {
            RolePanel.Instance.UpItem(data.ID);
        };

        _Get<Button>(_mBtnLevelUp).GetComponent<ButtonAction>().pointup_Action = () =>
        {
            RolePanel.Instance.DownItem(data.ID);
        };

        this.data = data;
        // Sprite names stored with ".png" are loaded from Resources without the extension, under
        // InstrumentManager's logo path.
        string logoName = data.spriteName.Replace(".png", "");

        _Get<Image>(_mImgLogo).sprite = Resources.Load<Sprite>(InstrumentManager.Instance.logoPath + logoName);
        _Get<Text>(_mTextName).text = data.name;
        UpdateUI();
    }

    public void UpdateUI()
    {
        // Everything starts hidden, so exactly one of the level-up and lock buttons ends up
        // visible after the branches below.
        _Get<GameObject>(_mGOLockLogo).gameObject.SetActive(false);
        _Get<Button>(_mBtnLevelUp).gameObject.SetActive(false);
        _Get<Button>(_mBtnLock).gameObject.SetActive(false);

        _Get<Text>(_mTextLevel).text = string.Format("Lv.{0}", data.Level);
        _Get<Text>(_mTextAddValue).text = "+" + data.equipintadd.showInfo;

        // These labels are written only for non-default values: BuffValue 1.5 shows x1.5, and
        // CostLessValue 0.8 shows 20% cheaper, from (1 − 0.8) × 100.
        if (data.BuffValue!= 1)
        {

            _Get<Text>(_mTextBuffValue).text = $"健身效率x{ data.BuffValue}" ;
        }
        if (data.CostLessValue != 1)
        {

            _Get<Text>(_mTextCostLessValue).text = $"升级便宜:{ (1-data.CostLessValue) *100}%";
        }

        // There are three states. Below equipneedlv, the lock button shows the needed level. With
        // the level reached and enough muscle, the level-up button shows, labelled unlock at level
        // 0 and upgrade after that. With the level reached but too little muscle, the lock button
        // shows the cost.
        if (GlobalData.I_MuscleLevel >= data.equipneedlv)
        {
            if (GlobalData.N_MuscleCount >= data.costMuscle)
            {
                if (data.Level == 0)
                {
                    _Get<Text>(_mTextLabelUp).text = "解锁";
                }
                else
                {
                    _Get<Text>(_mTextLabelUp).text = "升级";
                }
                _Get<Text>(_mTextLevel).gameObject.SetActive(true);
                _Get<Button>(_mBtnLevelUp).gameObject.SetActive(true);
                _Get<Text>(_mTextSpend).text = data.costMuscle.showInfo;
            }
            else
            {
                _Get<Button>(_mBtnLock).gameObject.SetActive(true);
                _Get<Text>(_mTextUp).text = "需要" + data.costMuscle.showInfo;
            }
            _Get<GameObject>(_mGOLockLogo).gameObject.SetActive(true);
        }
        else
        {
            _Get<Text>(_mTextLevel).gameObject.SetActive(false);
            _Get<Button>(_mBtnLock).gameObject.SetActive(true);
            _Get<Text>(_mTextUp).text = string.Format("肌肉等级\nLv.{0}解锁", data.equipneedlv);
        }
        // Index 1 is the free +1 offer, shown blue with no video icon; any other positive index
        // shows the orange +5 offer with the video icon. An index of 0 hides the button, and
        // negative values leave it as it was.
        if (data.VideoLevelUpIndex > 0)
        {
            _Get<Button>(_mBtnLevelUpValue).GetComponent<Image>().color = data.VideoLevelUpIndex == 1 ? GameTool.HexToColor("0083FF") : GameTool.HexToColor("FF8600");

            _Get<Text>(_mTextLevelValueInfo).text = (data.VideoLevelUpIndex == 1 ? "等级\n免费+1" : "等级\n+5");
            _Get<GameObject>(_mGOVideo).SetActive(data.VideoLevelUpIndex != 1);
            _Get<Button>(_mBtnLevelUpValue).gameObject.SetActive(true);
        }
        else if (data.VideoLevelUpIndex == 0)
        {
            _Get<Button>(_mBtnLevelUpValue).gameObject.SetActive(false);
        }
    }

    public void OnClickLevelUp()
    {
        // Each click asks for one level with muscle consumed, since isNotConsume is false.
        int inputUpTime = 1;
        bool isNotConsume = false;
       
        if (InstrumentManager.Instance.LevelUpInstrumentData(data, inputUpTime, isNotConsume))
        {
            CollectEffectPanel.Instance.ShowHealthEffect(_Get<Button>(_mBtnLevelUp).transform);
            _Get<Text>(_mTextLevel).GetComponent<Animation>().Play();
            // Offers are considered only when the remaining muscle is at most the next cost, this
            // instrument has shown fewer than two free offers and its ID is above 1.
            if (GlobalData.N_MuscleCount <= data.costMuscle && data.TotalShowFreeLevelUpButton < 2 && data.ID > 1)
            {

                float randomValue = Random.value;
                // A Random.value between 0.2 and 0.8, about a 60% chance, gives a free +1 offer if
                // none is pending and today's free count is under the manager's daily cap.
                if (randomValue > 0.2f && randomValue < 0.8f && data.VideoLevelUpIndex == 0 && data.TodayShowFreeLevelUpOneTimes < InstrumentManager.Instance.maxShowFreeButtonTimes && data.VideoLevelUpIndex == 0)
                {
                    data.VideoLevelUpIndex = 1;
                    data.TodayShowFreeLevelUpOneTimes++;
                    data.TotalShowFreeLevelUpButton++;
                    CollectEffectPanel.Instance.ShowLiHuaEffect(_Get<Button>(_mBtnLevelUpValue).transform);

                }
                else if (GlobalData.N_MuscleCount <= data.costMuscle && data.TodayShowFreeLevelUpOneTimes >= InstrumentManager.Instance.maxShowFreeButtonTimes && data.TotalShowVideoLevelUpButton < 2 && data.VideoLevelUpIndex == 0)
                {
                    // This branch is reached only after today's free offers hit the cap, with
                    // fewer than two video offers shown and none pending. The event is logged
                    // first; then an 80% roll (randomValue above 0.2) and the daily video cap
                    // decide whether the +5 offer appears.
                    SDKLogManager.SendOnceEvent("FreeUpInstrument10");

                    if (randomValue > 0.2f && data.TodayShowVideoLevelUpTimes < InstrumentManager.Instance.maxShowVideoButtonTimes)
                    {
                        data.VideoLevelUpIndex = 5;
                        data.TodayShowVideoLevelUpTimes++;
                        data.TotalShowVideoLevelUpButton++;
                        CollectEffectPanel.Instance.ShowLiHuaEffect(_Get<Button>(_mBtnLevelUpValue).transform);
                    }
                }


            }
            UpdateUI();
            isUp = true;
        }
        else
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip(Language.GetLanguage("NOT_REACH_CONDITION"), TipType.MessageTip);
        }
    }

    public void OnClickLevelValue()
    {
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        // The assignment replaces any callback left by another row, so only this instrument's
        // reward runs on completion.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () =>
        {
            // Levels up by the offered count without spending muscle; the matching total counter
            // is lowered afterwards, which frees a slot for a later offer of that kind.
            InstrumentManager.Instance.LevelUpInstrumentData(data, data.VideoLevelUpIndex, true);
            _Get<Text>(_mTextLevel).GetComponent<Animation>().Play();
            MonoSingleton<TipPanel>.Instance.ShowUITip(Language.GetLanguage("LEVEL_UP_SUCCESSFUL") + ",提升了" + data.VideoLevelUpIndex + "级", TipType.MessageTip);
            if (data.VideoLevelUpIndex == 1)
            {
                SDKLogManager.SendOnceEvent("FreeUpInstrument1");
                data.TotalShowFreeLevelUpButton -= 1;
            }
            else if (data.VideoLevelUpIndex == 5)
            {
                SDKLogManager.SendOnceEvent("VideoUpInstrument1");
                data.TotalShowVideoLevelUpButton -= 1;
            }
            // Clearing the index makes UpdateUI hide the offer button.
            data.VideoLevelUpIndex = 0;
            UpdateUI();
        };
        // In the editor or with TestState 1 the reward is granted at once. On devices only the +5
        // offer plays a rewarded ad, and the free +1 is granted directly.
        if (Application.isEditor || PlayerPrefs.GetInt("TestState") == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
        }
        else
        {
            if (data.VideoLevelUpIndex == 1)
            {
                MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
            }
            else
            {
                MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击5次升级按钮视频");
            }
        }
    }
}
