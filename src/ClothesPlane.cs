/*
 * Lists the clothes of one dress type at a time and refreshes their rows. Start loads the clothes
 * table, hides the row template, builds the Body tab and subscribes UpdateState to money changes.
 * Each tab toggle rebuilds the list by destroying the old rows and cloning the template once for
 * each entry of the chosen type. Rows read their data from ClothesManager, so its Awake must have
 * run first. A failed unlock calls ClickShowHand to flash a hint for three seconds.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// 衣服面板
/// </summary>
public class ClothesPlane : UIBase<ClothesPlane>
{

    private readonly string mTextClothes = "mTextClothes"; private readonly string mTextFace = "mTextFace";
    private readonly string mTextPant = "mTextPant"; private readonly string mTextLevel = "mTextLevel";
    private readonly string mTextDes = "mTextDes"; private readonly string mTextAddValue = "mTextAddValue";
    private readonly string mBtnUp = "mBtnUp"; private readonly string mBtnLock = "mBtnLock";
    private readonly string mGOItem = "mGOItem"; private readonly string mGOHand = "mGOHand";
    private readonly string mGOViewContent = "mGOViewContent";
    public List<ClothesEntity> clotheList;
    public List<ClothesInfo> itemInfos;//单个衣服情报信息
    
    /// <summary>
    /// Unity still runs this when it creates the component, so isShowUIEffect starts false.
    /// </summary>
    private ClothesPlane()
    {
        isShowUIEffect = false;
    }
   
    void Start()
    {
        Instance = this;
        BindUI();
        clotheList = AbstractDBModel<ClothesDBModel, ClothesEntity>.Instance.GetList();
        // The template is hidden so that only the clones show; each clone is switched on as it is
        // made.
        _Get<GameObject>(mGOItem).SetActive(false); ChangeOtherDress(DressClothesType.Body);
        // UpdateState is also reached through OnClothesStateChange from ClothesManager, and it
        // does nothing while the panel is hidden.
        EventManager.OnMoneyValueChange.AddEventHandler(UpdateState);
    }

    /// <summary>
    /// 点击衣服分页
    /// </summary>
    /// <param name="isOn"></param>
    private void OnClickClothes(bool isOn)
    {
         // A false value only recolours the label; the list is rebuilt only when a tab turns on.
         if (isOn)
         {
            ChangeOtherDress(DressClothesType.Body);
             _Get<Text>(mTextClothes).color = Color.black;
        }
         else
         {
            _Get<Text>(mTextClothes).color = Color.white;
        }
    }

    /// <summary>
    /// 点击头饰分页
    /// </summary>
    /// <param name="isOn"></param>
    private void OnClickFace(bool isOn)
    {
        if (isOn)
        {
            ChangeOtherDress(DressClothesType.Face);
            _Get<Text>(mTextFace).color = Color.black;
        }
        else
        {
            _Get<Text>(mTextFace).color = Color.white;
        }
    }

    /// <summary>
    /// 点击裤子分页
    /// </summary>
    /// <param name="isOn"></param>
    private void OnClickPant(bool isOn)
    {
        if (isOn)
        {
            ChangeOtherDress(DressClothesType.Pants);
            _Get<Text>(mTextPant).color = Color.black;
        }
        else
        {
            _Get<Text>(mTextPant).color = Color.white;
        }
    }

    /// <summary>
    /// 改变展示服装的类型
    /// </summary>
    /// <param name="dressClothesType"></param>
    private void ChangeOtherDress(DressClothesType dressClothesType)
    {
        for (int i = 0; i < itemInfos.Count; i++)
        {
            // Destroy takes effect at the end of the frame, but the rows leave itemInfos at once,
            // so UpdateState never touches them.
            Destroy(itemInfos[i].gameObject);
        }
        itemInfos.Clear();
        for (int i = 0; i < clotheList.Count; i++)
        {
            // Rows are matched on the raw dressType number; for example, the Pants tab keeps rows
            // whose dressType equals (int)DressClothesType.Pants.
            if (clotheList[i].dressType == (int)dressClothesType)
            {
                GameObject customGo = Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOViewContent).transform);
                customGo.SetActive(true);
                customGo.name = clotheList[i].name;
                // Each row gets ClothesManager's shared ClothesData rather than the table row, so
                // wear changes made by ChangeAllToNotWear show up on the next UpdateUI.
                customGo.GetComponent<ClothesInfo>().InitInfo(ClothesManager.Instance.GetClothesData(clotheList[i].ID));
                itemInfos.Add(customGo.GetComponent<ClothesInfo>());
            }
        }
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateState()
    {
        if (isThisUIShow)
        {
            for (int i = 0; i < itemInfos.Count; i++)
            {
                itemInfos[i].UpdateUI();
            }
        }
    }

    public void OnClickHelp()
    {
        MonoSingleton<JianZhiPanel>.Instance.ShowUI();
    }


    /// <summary>
    /// 点击展示手
    /// </summary>
    public void ClickShowHand()
    {
        // Cancelling the pending HideHand restarts the three-second window on every click. For
        // example, clicks at 0 s and 2 s hide the hand at 5 s.
        CancelInvoke("HideHand");
        ShowHand();
        Invoke("HideHand", 3.0f);
    }

    private void ShowHand()
    {
        _Get<GameObject>(mGOHand).SetActive(true);
        _Get<GameObject>(mGOHand).GetComponent<Animation>().Play();
    }

    private void HideHand()
    {
        _Get<GameObject>(mGOHand).SetActive(false);
    }
}
