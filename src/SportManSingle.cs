/*
 * One-off purchase row that converts money into muscle. On confirm it deducts data.cost and adds a
 * muscle amount scaled from the current muscle gain stats. It then shows a result dialog whose
 * confirm starts a fly-to-stat effect. Its info label's authored text is used as the format
 * template for rewardValue.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SportManSingle : UIBaseChild
{
    private readonly string _mBtnLevelUp = "_mBtnLevelUp";
    private readonly string _mTextInfo = "_mTextInfo";
    private readonly string _mTextCount = "_mTextCount";
    private readonly string _mTextName = "_mTextName";

    private GymassistantEntity data;
    private string m_name;
    private string m_upValueName;

    public void InitData(GymassistantEntity data)
    {
        BindUI();
        this.data = data;
        m_name = this._Get<Text>(_mTextName).text;
        // The authored text must be read before UpdateUI replaces it with the formatted value.
        m_upValueName = this._Get<Text>(_mTextInfo).text;
        UpdateUI();
    }

    public void UpdateUI()
    {
        this._Get<Text>(_mTextInfo).text = string.Format(m_upValueName, data.rewardValue);
        this._Get<Text>(_mTextCount).text = data.cost.ToString();
    }

    void OnClickUp()
    {
        if (GlobalData.I_MoneyCount >= data.cost)
        {
            // The amount is (N_AddMuscleCount + N_ClickAddMuscle) times rewardValue × 3600 /
            // addTimeNowValue. It is computed at click time and captured by the action, so the
            // amount added and the amount displayed always match.
            NumberInfo number = (GlobalData.N_AddMuscleCount + GlobalData.N_ClickAddMuscle) * (float)(data.rewardValue * 3600
                / GlobalData.addTimeNowValue);
            System.Action action = () =>
            {

                // Deduction and the muscle gain happen only when the confirm dialog runs this
                // action.
                GlobalData.I_MoneyCount -= data.cost;
                GlobalData.N_MuscleCount += number;

                System.Action action1 = () =>
                {
                    CollectEffectPanel.Instance.ShowCollectEffect(SuccessfulPanel.Instance._Get<Button>(SuccessfulPanel.Instance.mBtnConfirm).transform,
                        MonoSingleton<StatePanel>.Instance._Get<Text>(MonoSingleton<StatePanel>.Instance.mTextMuscleValue).transform, CollectEffectPanel.IconType.Health, true);
                };
                SuccessfulPanel.Instance.ShowUI("获得肌肉值", "+" + number.showInfo, SuccessfulPanel.Instance.healthSprite, action1);
            };
            MonoSingleton<ConfirmPanel>.Instance.ShowUI(string.Format("是否花费{0}钞票\n{1}", data.cost,
                string.Format(m_upValueName, data.rewardValue)), action, null);
        }
        else
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip($"钞票不够哦,兼职可赚取钞票", TipType.MessageTip);
            MonoSingleton<SportManPanel>.Instance.ClickShowHand();
        }
    }
}
