/*
 * Drives the top status bar. Awake subscribes handlers that copy muscle, money, diamond and
 * per-click values from GlobalData into text labels. Start fills the labels and, on first run,
 * schedules the panel to hide itself. Update counts down two timers that feed muscle and money
 * back into GlobalData. A TimerCenter callback mirrors AutoClickPanel's countdown text. JustHide
 * and JustShow slide the panel with DOTween and broadcast which state was chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Framework;

public class StatePanel : UIBase<StatePanel>
{
    //字段
    readonly string mGOContent = "mGOContent";
    /// <summary>
    /// These are keys passed to _Get to fetch bound UI elements. The public ones can also be read
    /// by other scripts that want the same elements on this panel.
    /// </summary>
    public readonly string mTextMuscleValue = "mTextMuscleValue";
    public readonly string mTextMoney = "mTextMoney";
    readonly string mTextDiamond = "mTextDiamond";
    /// <summary>
    /// UpdateJianZhiWorkState swaps these sprites onto the part-time job button.
    /// </summary>
    public Sprite inWork;
    public Sprite normalWork;
    /// <summary>
    /// Records whether the panel is currently in its shown position. JustHide and JustShow act only
    /// when this matches, so calling either one again does nothing.
    /// </summary>
    public bool isShow = true;
    readonly string mBtnClickHide = "mBtnClickHide";
    readonly string mTextAddMuscleValue = "mTextAddMuscleValue";
    readonly string mTextAddMoneyValue = "mTextAddMoneyValue";
    readonly string mTextAddDiamondValue = "mTextAddDiamondValue";
    [HideInInspector]
    public GameObject currentPanel;

    /// <summary>
    /// Seconds gathered toward GlobalData.addTimeNowValue. The value drives both the fill image and
    /// the regular muscle gain.
    /// </summary>
    float timer = 0;
    /// <summary>
    /// Seconds gathered toward the fixed three-second money cycle in Update.
    /// </summary>
    float moneyTimer = 0;

    readonly string mGOItem = "mGOItem";


    /// <summary>
    /// Length, in seconds, of each hide or show slide tween.
    /// </summary>
    float switchTime = 0.5f;
    readonly string mGOShowPoint = "mGOShowPoint";
    readonly string mGOHidePoint = "mGOHidePoint";
    /// <summary>
    /// Moved in world space alongside mGOContent, which moves in local space.
    /// </summary>
    public Transform movePanel;

    readonly string mTextAllUpMuscleValue = "mTextAllUpMuscleValue";
    readonly string mImgFill = "mImgFill";
    readonly string mTextClickAddMuscleHandValue = "mTextClickAddMuscleHandValue";

    public readonly string mGOClock = "mGOClock";
    readonly string mGOEmail = "mGOEmail";

    readonly string mGOEmailEnd = "mGOEmailEnd";
    readonly string mGOEmailStart = "mGOEmailStart";
    public readonly string mGOStartTaskItem = "mGOStartTaskItem";
    readonly string mTextAutoTime = "mTextAutoTime";
    readonly string mGORedPoint_Muscle = "mGORedPoint_Muscle";
    readonly string mGORedPoint_Instrument = "mGORedPoint_Instrument";
    readonly string mGORedPoint_WorkSkill = "mGORedPoint_WorkSkill";
    readonly string mGORedPoint_StartTask = "mGORedPoint_StartTask";
    readonly string mGODailyTaskRedPoint = "mGODailyTaskRedPoint";
    readonly string mBtnClock = "mBtnClock";
    readonly string mBtnJianZhi = "mBtnJianZhi";
    readonly string mGOInWork = "mGOInWork";
    readonly string mGOFindWork = "mGOFindWork";

    float currentMoney;

    private void Awake()
    {
        BindUI();
        // Each handler rereads GlobalData instead of using event arguments, so whatever order the
        // events arrive in, a label always shows the latest value.
        EventManager.OnMuscleValueChange.AddEventHandler(ChangeMuscle);

        EventManager.OnMuscleAddValueChange.AddEventHandler(ChangeAddMuscle);
        EventManager.OnMoneyValueChange.AddEventHandler(ChangeMoney);
        EventManager.OnDiamondValueChange.AddEventHandler(ChangeDiamond);
        EventManager.OnClickMuscleAddValueChange.AddEventHandler(ChangeClickAddMuscle);
        EventManager.OnAllAddMuscleTempValueChange.AddEventHandler(OnAllMuscleValueGet);

        EventManager.OnShowDailyTaskRedPoint.AddEventHandler((bool state) =>
        {
            // The red dot's visibility comes directly from the broadcast flag.
            _Get<GameObject>(mGODailyTaskRedPoint).SetActive(state);
        });
    }

    private void Start()
    {
        InitUI();
        // Called directly so the multiplier label is correct before any change event arrives.
        OnAllMuscleValueGet();




        // When the tutorial flag is still 0, the panel hides itself after two seconds. In the
        // editor this happens only if IS_EDITOR_SHOW_TUTORIAL is non-zero; otherwise Start returns
        // early.
        if (PlayerPrefs.GetInt("IS_SHOW_TUTORIAL", 0) == 0)
        {
            if (Application.isEditor && PlayerPrefs.GetInt("IS_EDITOR_SHOW_TUTORIAL", 0) == 0)
            {
                return;
            }
            GlobalTimer.Instance.AddTimer(2, () =>
            {
                JustHide();
            }, false);
        }


    }

    private void InitUI()
    {
        _Get<Text>(mTextMuscleValue).text = GlobalData.N_MuscleCount.showInfo;
        _Get<Text>(mTextAddMuscleValue).text = GlobalData.realAddMuscleValue.showInfo;
        // The cast to int removes any fraction before the value is shown.
        _Get<Text>(mTextMoney).text = ((int)GlobalData.I_MoneyCount).ToString();
        _Get<Text>(mTextDiamond).text = GlobalData.I_DiamondCount.ToString();

        _Get<Text>(mTextClickAddMuscleHandValue).text = GlobalData.N_ClickAddMuscle.showInfo;


        // Registers AutoPanelTime with TimerCenter under a fixed key, so TimerCenter's repeating
        // update keeps the auto-click countdown label current.
        MonoSingleton<TimerCenter>.Instance.AddActionToSecondUpdate("Auto_time_StatePanel", AutoPanelTime);

        UpdateUI();
    }

    public void UpdateUI()
    {
        // The email icon and the start-task entry are mutually exclusive: exactly one is active,
        // depending on IsGetTodayBigReward.
        _Get<GameObject>(mGOEmail).SetActive(StartTaskManager.Instance.IsGetTodayBigReward);
        _Get<GameObject>(mGOStartTaskItem).SetActive(!StartTaskManager.Instance.IsGetTodayBigReward);

    }

    public void HideEmail()
    {
    }

    void AutoPanelTime()
    {
        // Copies the text straight from AutoClickPanel's tip label, so this panel shows whatever
        // that panel last wrote. AutoClickPanel.Instance must already exist.
        _Get<Text>(mTextAutoTime).text = AutoClickPanel.Instance._Get<Text>(AutoClickPanel.Instance.mTextTimeTip).text;
        // When the remaining time is zero or less, both animations are turned on. Otherwise they
        // are turned off and the color is set back to white, so a color left by the animation does
        // not stay on screen.
        if (AutoClickPanel.Instance._residueTime <= 0)
        {

            _Get<Text>(mTextAutoTime).GetComponent<Animation>().enabled = true;
            _Get<Button>(mBtnClock).GetComponent<Animation>().enabled = true;
        }
        else
        {
            _Get<Text>(mTextAutoTime).GetComponent<Animation>().enabled = false;
            _Get<Button>(mBtnClock).GetComponent<Animation>().enabled = false;
            _Get<Text>(mTextAutoTime).color = Color.white;
        }

    }

    void OnAllMuscleValueGet()
    {
        // Shows the combined multiplier, or hides the label when the sum is zero or less. For
        // example, 3 and 2 are shown as "x5".
        if (GlobalData.I_AddMuscleTotalUpValue + GlobalData.autoTimeAddValue <= 0)
        {
            _Get<Text>(mTextAllUpMuscleValue).gameObject.SetActive(false);
        }
        else
        {
            _Get<Text>(mTextAllUpMuscleValue).gameObject.SetActive(true);
            _Get<Text>(mTextAllUpMuscleValue).text = "x" + (GlobalData.I_AddMuscleTotalUpValue + GlobalData.autoTimeAddValue);
        }

    }

    private void ChangeMuscle()
    {
        _Get<Text>(mTextMuscleValue).text = GlobalData.N_MuscleCount.showInfo;
    }

    private void ChangeAddMuscle()
    {
        _Get<Text>(mTextAddMuscleValue).text = GlobalData.realAddMuscleValue.showInfo;
    }
    private void ChangeMoney()
    {
        _Get<Text>(mTextMoney).text = ((int)GlobalData.I_MoneyCount).ToString();
    }
    private void ChangeDiamond()
    {
        _Get<Text>(mTextDiamond).text = GlobalData.I_DiamondCount.ToString();
    }
    private void ChangeClickAddMuscle()
    {
        _Get<Text>(mTextClickAddMuscleHandValue).text = GlobalData.N_ClickAddMuscle.showInfo;
    }



    //更新肌肉数值增加的进度

    private void Update()
    {
        // Muscle builds up only while N_AddMuscleCount.showNumber is positive. With
        // addTimeNowValue 2 and timer 0.5, the fill is 0.25. When timer reaches 2, it is set to
        // zero, which drops any overshoot, and realAddMuscleValue is added once.
        if (GlobalData.N_AddMuscleCount.showNumber > 0)
        {
            timer += Time.deltaTime;
            _Get<Image>(mImgFill).fillAmount = timer * (1f / GlobalData.addTimeNowValue);
            if (timer >= GlobalData.addTimeNowValue)
            {
                timer = 0;
                GlobalData.N_MuscleCount += GlobalData.realAddMuscleValue;
            }
        }
        // Money is added every three seconds. With money_TimeAddValue 5, that is 20 payouts a
        // minute, giving 100 per minute.
        if (GlobalData.money_TimeAddValue > 0)
        {
            moneyTimer += Time.deltaTime;
            if (moneyTimer >= 3)
            {
                moneyTimer = 0;
                GlobalData.I_MoneyCount += GlobalData.money_TimeAddValue;
            }
        }
    }

    #region 隐藏与展示

    /// <summary>
    /// The toggle button stays disabled until the content tween finishes, so a second click cannot
    /// start an opposing tween partway through. isShow changes immediately, not when the tween
    /// completes.
    /// </summary>
    public void JustHide()
    {
        if (isShow == true)
        {
            _Get<Button>(mBtnClickHide).interactable = false;
            // movePanel is aimed at the hide point's world position, while mGOContent is aimed at
            // its localPosition.
            movePanel.transform.DOMove(_Get<GameObject>(mGOHidePoint).transform.position, switchTime);

            _Get<GameObject>(mGOContent).transform.DOLocalMove(_Get<GameObject>(mGOHidePoint).transform.localPosition, switchTime)
                .OnComplete(() =>
                {
                    _Get<Button>(mBtnClickHide).interactable = true;
                });

            EventManager.OnClickHideLow.BroadCastEvent(ShowRoleWay.Hide);
            // A Y scale of -1 flips the button graphic vertically to show the hidden state.
            // JustShow sets it back to 1.
            _Get<Button>(mBtnClickHide).transform.localScale = new Vector3(1, -1, 1);
            isShow = false;
        }
    }
    /// <summary>
    /// Mirrors JustHide: it slides to the show point, broadcasts Show and restores the button's
    /// scale.
    /// </summary>
    public void JustShow()
    {
        if (isShow == false)
        {
            _Get<Button>(mBtnClickHide).interactable = false;
            movePanel.transform.DOMove(_Get<GameObject>(mGOShowPoint).transform.position, switchTime);

            _Get<GameObject>(mGOContent).transform.DOLocalMove(_Get<GameObject>(mGOShowPoint).transform.localPosition, switchTime)
                .OnComplete(() =>
                {
                    _Get<Button>(mBtnClickHide).interactable = true;
                });

            EventManager.OnClickHideLow.BroadCastEvent(ShowRoleWay.Show);
            _Get<Button>(mBtnClickHide).transform.localScale = new Vector3(1, 1, 1);
            isShow = true;
        }
    }


    /// <summary>
    /// Button handler that switches between the two states according to isShow.
    /// </summary>
    public void OnClickHideLow()
    {
        if (isShow == true)
        {
            JustHide();
        }
        else
        {
            JustShow();
        }
    }

    #endregion

    #region 打开自动点击屏幕的界面
    /// <summary>
    /// Button handlers like this one open another panel through its singleton Instance.
    /// </summary>
    public void OnClickOpenAutoClick()
    {
        AutoClickPanel.Instance.ShowUI();
    }

    #endregion

    #region 打开体型阶位任务目标界面
    public void OnClickDailyTaskPanel()
    {
        DailyTaskPanel.Instance.ShowUI();
    }

    #endregion

    #region 打开直播界面
    public void OnClickZhiBo()
    {
        ZhiBoPanel.Instance.ShowUI();
    }
    #endregion

    #region 打开兼职界面
    public void OnClickOpenJianZhi()
    {
        JianZhiPanel.Instance.ShowUI();
    }
    #endregion

    #region 开启打工委托界面
    /// <summary>
    /// 点击开启打工界面 
    /// </summary>
    public void OnClickStartTask()
    {
        StartTaskPanel.Instance.ShowUI();
    }
    #endregion

    /// <summary>
    /// Shows or hides the start-task red dot according to the flag passed in.
    /// </summary>
    public void RedPointStartTask(bool state)
    {
        _Get<GameObject>(mGORedPoint_StartTask).SetActive(state);
    }

    #region 更新兼职状态
    /// <summary>
    /// Swaps the button sprite and switches which of the two status objects is shown. Any other
    /// enum value leaves the UI unchanged.
    /// </summary>
    public void UpdateJianZhiWorkState(JianZhiStateType state)
    {
        switch (state)
        {
            case JianZhiStateType.InWork:
                _Get<Button>(mBtnJianZhi).GetComponent<Image>().sprite = inWork;
                _Get<GameObject>(mGOInWork).SetActive(true);
                _Get<GameObject>(mGOFindWork).SetActive(false);
                break;
            case JianZhiStateType.NotWork:
                _Get<Button>(mBtnJianZhi).GetComponent<Image>().sprite = normalWork;
                _Get<GameObject>(mGOInWork).SetActive(false);
                _Get<GameObject>(mGOFindWork).SetActive(true);
                break;
            default:
                break;
        }
    }
    #endregion
}
