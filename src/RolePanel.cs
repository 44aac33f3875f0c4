/*
 * Drives the main character view: each tap adds muscle and fills a meter, and a full meter starts
 * a timed burst in which every tap pays a multiplied amount. ClickBody shares isInBigAction and
 * nowValue with the tween callback and InHelfAction, which end the burst and raise it halfway
 * through. SetToView runs through the OnClickHideLow event and moves and scales the character and
 * background between two layouts. DropItem spawns equipment icons and keeps them by id for UpItem
 * and DownItem. The chosen background path is saved in PlayerPrefs and restored in Awake.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RolePanel : UIBase<RolePanel>
{
    public static RolePanel Instance { get; set; }

    public GameObject playerRole;
    public RectTransform dropItemUpPoint;
    public Transform[] objectPoints;
    /// <summary>
    /// Overwritten in Awake with the character's x scale, which then serves as the uniform base
    /// scale for both layouts.
    /// </summary>
    public float orginScale = 0;
    public float upScaleValue = 1.55f;
    private bool isInBigAction = false;
    #region UI
    private readonly string mImgBG = "mImgBG";
    private readonly string mGOBG = "mGOBG";
    private readonly string mGOShowPoint = "mGOShowPoint";
    private readonly string mGOHidePoint = "mGOHidePoint";
    private readonly string mGOBigEffect = "mGOBigEffect";
    private readonly string mImgFill = "mImgFill";
    private readonly string mImgDropItem = "mImgDropItem";
    private readonly string mGOContent = "mGOContent";

    private NumberInfo nowValue;
    float switchTime = 0.5f;
    private string dropPath = "Image/InstrumentDropItem/";
    /// <summary>
    /// Maps an instrument id to its spawned drop icon.
    /// </summary>
    Dictionary<int, GameObject> dropItemDic = new Dictionary<int, GameObject>();
    #endregion

    private void Awake()
    {
        Instance = this;

        BindUI();
        InitUI();

        EventManager.OnClickHideLow.AddEventHandler(SetToView);

        // Must be read before any SetToView tween changes the scale, or the base would be wrong.
        orginScale = playerRole.transform.localScale.x;
        playerRole.transform.localPosition = this._Get<GameObject>(mGOShowPoint).transform.localPosition;
        this._Get<Image>(mImgDropItem).gameObject.SetActive(false);

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("NowBGPic", "")))
        {
            ChangeImgBG(PlayerPrefs.GetString("NowBGPic", ""));
        }
    }
    #region 方法
    private void InitUI()
    {
        // Fill is clicks divided by the threshold: 3 of 10 clicks gives 0.3.
        this._Get<Image>(mImgFill).fillAmount = GlobalData.I_CurrentClickMuscleStateValue * (1f / GlobalData.i_NeedClickToBigActionValue);
    }



    /// <summary>
    /// 高或者低时候，界面调整
    /// </summary>
    public void SetToView(ShowRoleWay way)
    {
        if (way == ShowRoleWay.Show)
        {
            playerRole.transform.DOLocalMove(this._Get<GameObject>(mGOShowPoint).transform.localPosition, switchTime);
            playerRole.transform.DOScale(Vector3.one * orginScale, switchTime);
            this._Get<GameObject>(mGOBG).transform.DOScale(Vector3.one, switchTime);
            this._Get<GameObject>(mGOBigEffect).transform.localPosition = new Vector2(0, 420);
        }
        else if (way == ShowRoleWay.Hide)
        {
            playerRole.transform.DOLocalMove(this._Get<GameObject>(mGOHidePoint).transform.localPosition, switchTime);
            // With the default upScaleValue of 1.55, a base scale of 0.8 becomes 1.24. ShowRoleWay
            // values other than Show and Hide change nothing.
            playerRole.transform.DOScale(Vector3.one * orginScale * upScaleValue, switchTime);
            this._Get<GameObject>(mGOBG).transform.DOScale(Vector3.one * upScaleValue, switchTime);
            this._Get<GameObject>(mGOBigEffect).transform.localPosition = Vector2.zero;
        }
    }


    public void ChangeImgBG(string path)
    {
        PlayerPrefs.SetString("NowBGPic", path);
        this._Get<Image>(mImgBG).sprite = Resources.Load<Sprite>(path);
    }
    #endregion

    #region 点击增加肌肉
    private float lastTime;
    private void OnClickAddHealth()
    {
        // Ignores taps that come less than 0.1 seconds apart.
        if (Time.time - lastTime < 0.1f)
            return;
        ClickBody();
        lastTime = Time.time;
    }

    public void ClickBody(bool fromAuto = false)
    {
        // During a burst a tap pays nowValue and does not advance the meter.
        if (isInBigAction)
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip("+" + nowValue.showInfo, TipType.ClickAddMuscleTip);
            GlobalData.N_MuscleCount += nowValue;
            return;
        }
        GlobalData.I_CurrentClickMuscleStateValue++;
        this._Get<Image>(mImgFill).fillAmount = GlobalData.I_CurrentClickMuscleStateValue * (1f / GlobalData.i_NeedClickToBigActionValue);
        GlobalData.N_MuscleCount += GlobalData.N_ClickAddMuscle;
        MonoSingleton<TipPanel>.Instance.ShowUITip("+" + GlobalData.N_ClickAddMuscle.showInfo, TipType.ClickAddMuscleTip);

        if (GlobalData.I_CurrentClickMuscleStateValue >= GlobalData.i_NeedClickToBigActionValue)
        {
            //播放动作状态
            isInBigAction = true;
            PlayerSpineConfig.Instance.ChangeToHardAction(1.2f);
            GlobalData.I_CurrentClickMuscleStateValue = 0;
            // Burst payout: if a tap gives 10 and i_BrostUpValue is 5, each burst tap gives 50.
            nowValue = GlobalData.N_ClickAddMuscle * GlobalData.i_BrostUpValue;
            // Drains the meter linearly from full to zero over i_BrostTime; only its completion
            // clears isInBigAction.
            DOTween.To(() =>
            {
                return this._Get<Image>(mImgFill).fillAmount;
            }, x =>
            {
                this._Get<Image>(mImgFill).fillAmount = x;
            }, 0, GlobalData.i_BrostTime).OnComplete(() =>
            {
                PlayerSpineConfig.Instance.ChangeToLittleAction(1f);
                isInBigAction = false;
                this._Get<GameObject>(mGOBigEffect).SetActive(false);
            }).SetEase(Ease.Linear);
            // Invoke finds the method by its name string, so renaming InHelfAction silently stops
            // the mid-burst switch. With i_BrostTime at 10, it runs after 5 seconds.
            Invoke("InHelfAction", GlobalData.i_BrostTime * 0.5f);

        }
    }

    void InHelfAction()
    {
        PlayerSpineConfig.Instance.ChangeToHardAction(1.7F);
        this._Get<GameObject>(mGOBigEffect).SetActive(true);
    }
    #endregion

    #region 掉落物品
    public void DropItem(int id, bool inAnimation = true)
    {
        InstrumentData data = InstrumentManager.Instance.GetInstrumentData(id);
        Sprite sprite = Resources.Load<Sprite>(dropPath + data.spriteName.Replace(".png", ""));
        GameObject go = Instantiate(this._Get<Image>(mImgDropItem).gameObject, this._Get<GameObject>(mGOContent).transform);
        go.SetActive(true);
        go.GetComponent<Image>().sprite = sprite;
        go.GetComponent<Image>().SetNativeSize();
        // Ids are 1-based: id 1 uses objectPoints[0].
        Transform targetPoint = objectPoints[id - 1];
        go.transform.position = dropItemUpPoint.transform.position;
        // Starts at the drop point's height but already at the target's x, so only the vertical
        // move remains.
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(targetPoint.GetComponent<RectTransform>().anchoredPosition.x,
            go.GetComponent<RectTransform>().anchoredPosition.y);
        if (inAnimation)
            go.transform.DOLocalMoveY(targetPoint.transform.localPosition.y, 1.5f).SetEase(Ease.OutBounce);
        else
            go.GetComponent<RectTransform>().anchoredPosition = targetPoint.GetComponent<RectTransform>().anchoredPosition;
        // Dictionary.Add throws on a repeated id, so each id can be dropped only once per panel.
        dropItemDic.Add(id, go);

        // The key is the instrument name, then its ID, then a fixed suffix.
        PlayerPrefs.SetInt(data.name + data.ID + "DropItemState", 1);
    }

    public void UpItem(int id)
    {
        // Enlarges the icon to 1.4 to highlight it, and DownItem restores it to 1; unknown ids are
        // ignored.
        if (dropItemDic.ContainsKey(id))
        {
            dropItemDic[id].transform.localScale = Vector3.one * 1.4f;
        }
    }

    public void DownItem(int id)
    {
        if (dropItemDic.ContainsKey(id))
        {
            dropItemDic[id].transform.localScale = Vector3.one * 1;
        }
    }
    #endregion


}
