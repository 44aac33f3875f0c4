/*
 * Fills one row of the skill list UI from a WorkSkillData and handles learning that skill.
 * InitInfo must run first: it binds the UI, stores the data, sets name, cost, icons and buff
 * label, and then UpdateUI refreshes the video counter and button colours. For video-cost skills,
 * OnClickVideo counts each completed watch and learns the skill automatically once CanSpend holds.
 * OnClickLearnThisSkill marks the skill unlocked, deducts the cost, applies the buff, shows the
 * success panel and destroys the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkSkillInfo : UIBaseChild
{
    [HideInInspector] public WorkSkillData data;

    private string upInsName = "";

    /// <summary>
    /// These strings are child-object names that _Get resolves after BindUI.
    /// </summary>
    private readonly string _mImgLogo = "_mImgLogo";
    private readonly string _mTextName = "_mTextName";
    private readonly string _mTextLevel = "_mTextLevel";
    private readonly string _mTextDes = "_mTextDes";
    private readonly string _mTextAddValue = "_mTextAddValue";
    private readonly string _mTextSpend = "_mTextSpend";
    private readonly string _mBtnLevelUp = "_mBtnLevelUp";
    private readonly string _mTextUp = "_mTextUp";

    private readonly string _mTextLockSpend = "_mTextLockSpend";
    private readonly string _mBtnLearnSkill = "_mBtnLearnSkill";
    private readonly string _mImgCostLogo = "_mImgCostLogo";
    private readonly string _mBtnSeeVideo = "_mBtnSeeVideo";
    private readonly string _mTextVideo = "_mTextVideo";

    private string labelInfo = "";

    public NumberInfo costMuscle;

    public void InitInfo(WorkSkillData workSkillData)
    {
        BindUI();
        data = workSkillData;
        if (data.methodBuff != 0)
        {
            // A methodBuff of 0 means a buff for every instrument, so no instrument name is looked
            // up.
            upInsName = InstrumentManager.Instance.GetInstrumentData(data.methodBuff).name;
        }

        _Get<Text>(_mTextName).text = data.name;
        costMuscle = data.currentCostMuscle;
        string logoName;
        // Single digits are zero-padded: methodBuff 7 gives "eqicon07", 12 gives "eqicon12".
        if (data.methodBuff < 10)
        {
            logoName = "eqicon0" + data.methodBuff;
        }
        else
        {
            logoName = "eqicon" + data.methodBuff;
        }

        _Get<Text>(_mTextLockSpend).text = data.CostInfo;
        if (data.CostLogo != null)
        {
            _Get<Image>(_mImgCostLogo).gameObject.SetActive(true);
            _Get<Image>(_mImgCostLogo).sprite = data.CostLogo;
            // Only the money icon is resized to its native size.
            if (data.WorkSkillSpendType == WorkSkillSpendType.CostMoney)
            {
                _Get<Image>(_mImgCostLogo).SetNativeSize();
            }
        }
        else
        {
            _Get<Image>(_mImgCostLogo).gameObject.SetActive(false);
        }

        // For example, this loads "Image/Logo/Instrument/eqicon07".
        _Get<Image>(_mImgLogo).sprite = Resources.Load<Sprite>(WorkSkillManager.Instance.LogoPath + logoName);
        _Get<Text>(_mTextName).text = data.name;

        labelInfo = "";
        // Type 1 shows an efficiency multiplier, and type 2 shows buffValue as a percentage, so
        // 0.2 becomes "20%". Other types leave the label empty.
        if (data.buffType == 1)
        {
            labelInfo = $"{upInsName}健身效率x{data.buffValue}";
        } else if (data.buffType == 2)
        {
            labelInfo = $"{upInsName}升级便宜{data.buffValue * 100}%";
        }

        // For methodBuff 0 the label is rewritten with the all-equipment wording.
        if (data.methodBuff == 0)
        {
            if (data.buffType == 1)
            {
                labelInfo = $"全体器材健身效率x{data.buffValue}";
            } else if (data.buffType == 2)
            {
                labelInfo = $"全体器材升级便宜{data.buffValue * 100}%";
            }
        }
        
        _Get<Text>(_mTextAddValue).text = labelInfo;
        UpdateUI();
    }


    private void UpdateUI()
    {
        if (data.WorkSkillSpendType == WorkSkillSpendType.CostVideo)
        {
            _Get<Text>(_mTextVideo).text = $"观看视频{data.SeeVideoTime}/{data.CostVideo}次";
        }

        UpdateButtonState();
    }

    private void OnClickVideo()
    {
        // VideoAdController is shared, so the delegate is cleared before adding to make this row's
        // handler the only one that runs.
        VideoAdController.Instance.onRewardVideoComplete = null;
        VideoAdController.Instance.onRewardVideoComplete += () =>
        {
            // With CostVideo 3, the first two watches only show a tip and the third learns the
            // skill.
            data.SeeVideoTime++;
            UpdateUI();
            if (data.CanSpend)
            {
                OnClickLearnThisSkill();
            }
            else
            {
                TipPanel.Instance.ShowUITip("成功观看视频，进度+1", TipType.MessageTip);
            }
        };
        // In the editor, or when PlayerPrefs "TestState" is 1, the reward callback runs at once
        // without showing an ad.
        if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
        {
            VideoAdController.Instance.onRewardVideoComplete?.Invoke();
        }
        else
        {
            VideoAdController.Instance.ShowRewardAd("点击学习技能视频");
        }
    }

    private void OnClickLearnThisSkill()
    {
        if (data.CanSpend)
        {
            // The unlock flag is set before LearnSkill rebuilds the list, so this skill is not
            // recreated as a row.
            data.IsUnLock = 1;
            WorkSkillManager.Instance.SpendWorkSkillValue(data);
            CollectEffectPanel.Instance.ShowHealthEffect(_Get<Button>(_mBtnLearnSkill).transform);
            SDKLogManager.SendOnceEvent("FirstLearnWorkSkill");
            WorkSkillManager.Instance.LearnSkill(data.methodBuff,data.buffType, data.buffValue);
            SuccessfulPanel.Instance.ShowUI(data.name,labelInfo, _Get<Image>(_mImgLogo).sprite);
            Destroy(gameObject);
        }
    }


    public void UpdateButtonState()
    {
        // The video button is hidden by default and shown only for video-cost skills the player
        // cannot yet afford. The learn button is green when affordable and grey otherwise.
        _Get<Button>(_mBtnSeeVideo).gameObject.SetActive(false);
        if (data.CanSpend)
        {
            _Get<Button>(_mBtnLearnSkill).GetComponent<Image>().color = GameTool.HexToColor("34B263");
        }
        else
        {
            if (data.WorkSkillSpendType == WorkSkillSpendType.CostVideo)
            {
                _Get<Button>(_mBtnSeeVideo).gameObject.SetActive(true);
            }

            _Get<Button>(_mBtnLearnSkill).GetComponent<Image>().color = GameTool.HexToColor("7B7B7B");
        }
    }
}
