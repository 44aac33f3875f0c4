/*
 * One row in the starter task list, bound to a single DailyTaskData. InitInfo sets the name and
 * description once. UpdateUI shows progress and either the claim button (finished), the go-to
 * button (unfinished), or a finished marker once the reward is claimed. Button clicks go to
 * StartTaskManager, and then the panel footer and this row are redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTaskUI : UIBaseChild
{
    private readonly string _mImgLogo = "_mImgLogo";
    private readonly string _mTextInfo1 = "_mTextInfo1";
    private readonly string _mTextInfo2 = "_mTextInfo2";
    private readonly string _mImgRewardLogo = "_mImgRewardLogo";
    private readonly string _mTextCount = "_mTextCount";
    private readonly string _mImgBar = "_mImgBar";
    private readonly string _mBtnClick = "_mBtnClick";
    private readonly string _mBtnGoTo = "_mBtnGoTo";
    private readonly string _mTextTaskState = "_mTextTaskState";
    private readonly string _mGOFinish = "_mGOFinish";
    private readonly string _mTextInfoProcess = "_mTextInfoProcess";


    private DailyTaskData data;

    private void Awake()
    {

    }

    public void InitInfo(DailyTaskData data)
    {
        BindUI();
        this.data = data;
        this._Get<Text>(_mTextInfo1).text = data.name;
        this._Get<Text>(_mTextInfo2).text = data.des;
        UpdateUI();
    }

    public void UpdateUI()
    {
        // The finished marker starts hidden and is shown again only in the claimed branch.
        this._Get<GameObject>(_mGOFinish).gameObject.SetActive(false);
        this._Get<Text>(_mTextInfoProcess).text = string.Format("进度:{0}/{1}次", data.CurrentProcess, data.needUpTimes);

        if (data.IsGetReward == false)
        {
            this._Get<Button>(_mBtnClick).gameObject.SetActive(data.IsFinish);
            this._Get<Button>(_mBtnGoTo).gameObject.SetActive(!data.IsFinish);
        }
        else
        {
            this._Get<Button>(_mBtnClick).gameObject.SetActive(false);
            this._Get<Button>(_mBtnGoTo).gameObject.SetActive(false);
            // Once claimed, progress always reads full, for example 3/3, whatever CurrentProcess
            // holds.
            this._Get<Text>(_mTextInfoProcess).text = string.Format("进度:{0}/{1}次", data.needUpTimes, data.needUpTimes);
            this._Get<GameObject>(_mGOFinish).gameObject.SetActive(true);
        }
    }

    void OnClickGetReward()
    {
        // The effect plays on every click; the button is visible only while the task is finished
        // and unclaimed.
        CollectEffectPanel.Instance.ShowHealthEffect(this._Get<Button>(_mBtnClick).transform,1f);
        StartTaskManager.Instance.DailyTaskGetReward(data);
        // The panel footer is refreshed too, since this claim may be the one that unlocks the
        // all-tasks bonus.
        StartTaskPanel.Instance.UpdateUI();
        UpdateUI();
    }

    void OnClickGoTo()
    {
        StartTaskManager.Instance.DailyTaskGoTo(data);
    }
}
