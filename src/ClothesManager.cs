/*
 * Keeps the clothes catalogue and what the player character wears, with both persisted in
 * PlayerPrefs. ClothesData wraps each table row with unlock and wear flags saved under the item's
 * name. On Awake, ClothesManager copies every row into clothesDic. It then builds one
 * PlayerClothesInfo per dress point from the image name saved under that part's key and draws it
 * onto the character's Image components. WearThisClothes and ChangeClothes replace the saved image
 * for a part, clear the wear flags of the same type and redraw all parts. UnLockClothes spends
 * money, applies the item's bonus and may grant a delayed reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClothesData : ClothesEntity
{ 
    /// <summary>
    /// 衣服类型 1头饰，2上衣，3裤子
    /// </summary>
    public DressClothesType ClothesType
    {
        get
        {
            // This casts the raw dressType number. Values outside DressClothesType still cast, and
            // EquipPartName then returns null.
            return (DressClothesType)this.dressType;
        }
    }

    /// <summary>
    /// 在人物身上穿衣服部件名
    /// </summary>
    public string EquipPartName
    {
        get
        {
            // These part names are also the PlayerPrefs keys and the dressClothesDic keys used by
            // ChangeClothes. A null result would throw at that dictionary lookup.
            switch (ClothesType)
            {
                case DressClothesType.Body:
                    return "shenti_yifu";
                case DressClothesType.Pants:
                    return "kua_yifu";
                case DressClothesType.Face:
                    return "tou_yifu";
                default:
                    return null;
            }
          
        }
    }

    /// <summary>
    /// 衣服是否解锁
    /// </summary>
    public bool IsUnLock
    {
        get
        {
            // The flag is keyed by name, so two items that share a name also share their unlock
            // state.
            if (PlayerPrefs.GetInt(this.name + "_IsUnLock", 0) != 0)
            {
                return true;
            }
            return false;
        }
        set
        {
            PlayerPrefs.SetInt(this.name + "_IsUnLock", value ? 1 : 0);
        }
    }

    /// <summary>
    /// 衣服是否穿戴
    /// </summary>
    public bool IsWear
    {
        get
        {
            if (PlayerPrefs.GetInt(this.name + "_IsWear", 0) != 0)
            {
                return true;
            }
            return false;
        }
        set
        {
            PlayerPrefs.SetInt(this.name + "_IsWear", value ? 1 : 0);
        }
    }
}

/// <summary>
/// Holds what one dress point shows: the saved image name, its sprite and the Image it draws into.
/// </summary>
public class PlayerClothesInfo
{
    public Sprite sprite;
    public string clothesName = "";
    public Image clothesPart;

    public PlayerClothesInfo(string  clothesName,Sprite sprite, Image clothesPart)
    {
        this.clothesName = clothesName;
        this.sprite = sprite;
        this.clothesPart = clothesPart;
    }

    public void DressThis()
    {
        // A part shows only when it has both a name and a loaded sprite. Otherwise it is hidden,
        // which is how taking clothes off is drawn.
        if (!string.IsNullOrEmpty(clothesName) && sprite != null)
        {
            clothesPart.gameObject.SetActive(true);
            clothesPart.sprite = sprite;
            clothesPart.SetNativeSize();
        }
        else
        {
            clothesPart.gameObject.SetActive(false);
        }
    }
}

public class ClothesManager : MonoBehaviour
{

    public static ClothesManager Instance { get; set; }
    /// <summary>
    /// Keyed by table ID and filled once in Awake; a duplicate ID would throw from Add.
    /// </summary>
    Dictionary<int, ClothesData> clothesDic = new Dictionary<int, ClothesData>();
    /// <summary>
    /// Keyed by the dress point name without its _Dress suffix, so tou_yifu_Dress gives tou_yifu.
    /// ChangeClothes looks parts up by these keys.
    /// </summary>
    public Dictionary<string, PlayerClothesInfo> dressClothesDic = new Dictionary<string, PlayerClothesInfo>();
    public Dictionary<string, Image> dressPartDic = new Dictionary<string, Image>();

    string[] dressItem = new string[] { "youjian", "zuojian", "youbi_yifu", "zuobi_yifu", "youtui_yifu", "zuotui_yifu", "tou_yifu", "shenti_yifu", "kua_yifu" };


    public Transform parent;

    public GameObject clothesPart;
    public GameObject[] dressPoints;
    public string logoPath = "Image/DressPic/";
    void Awake()
    {
        Instance = this;
        // Registered in Awake, so any later wear broadcast refreshes the clothes panel while it is
        // shown.
        EventManager.OnClothesStateChange.AddEventHandler(() =>
        {
            if (MonoSingleton<ClothesPlane>.Instance && MonoSingleton<ClothesPlane>.Instance.isThisUIShow)
            {
                MonoSingleton<ClothesPlane>.Instance.UpdateState();
            }
        });

        //添加所有的衣服数据
        List<ClothesEntity> dataList = AbstractDBModel<ClothesDBModel, ClothesEntity>.Instance.GetList();
        for (int i = 0; i < dataList.Count; i++)
        {
            ClothesData data = GameTool.AutoCopy<ClothesEntity, ClothesData>(dataList[i]);
            clothesDic.Add(data.ID, data);
        }



        // DressClothes must fill dressClothesDic before InitPlayerDress draws it.
        DressClothes();
        InitPlayerDress();
    }

   
    void Start()
    {
       
    }

     /// <summary>
     /// 穿衣服
     /// </summary>
    public void DressClothes()
    {
        // sprite is declared outside the loop and not reset. A point with no saved name can carry
        // the previous point's sprite, but DressThis still hides it because the name is empty.
        Sprite sprite = null;
        string clothesPartName = "";
        GameObject dressPoint = null;
        for (int i = 0; i < dressPoints.Length; i++)
        {
            dressPoint = dressPoints[i];
            // A point name that matches none of the three keeps clothesPartName from the previous
            // point, or the empty string on the first point.
            if (dressPoint.name.Contains( "tou"))
            {
                clothesPartName = "tou_yifu";
            }
            else if (dressPoint.name.Contains("shenti"))
            {
                clothesPartName = "shenti_yifu";
            }
            else if (dressPoint.name.Contains("kua"))
            {
                clothesPartName = "kua_yifu";
            }
            string clothName = "";
             clothName = PlayerPrefs.GetString(clothesPartName, "");
            if (!string.IsNullOrEmpty(clothName))
            {
                sprite = Resources.Load<Sprite>(logoPath + clothName);
            }

            // Add throws if two points give the same key, and also if DressClothes runs again
            // without the dictionary being cleared.
            dressClothesDic.Add(dressPoint.name.Replace("_Dress",""), new PlayerClothesInfo(clothName, sprite, dressPoint.GetComponent<Image>()));
        }
    }

    /// <summary>
    /// 初始化玩家穿得衣服
    /// </summary>
    private void InitPlayerDress()
    {
        UpdateDressInfo();
    }

    /// <summary>
    /// 穿&&脱衣服
    /// </summary>
    /// <param name="clothesID">衣服ID</param>
    public void ChangeClothes(int clothesID,bool wearClothes = true)
    {
        // An unknown ID throws KeyNotFoundException. Only this item's wear flag is written here;
        // other items of the same type keep theirs.
        ClothesEntity clothesData = clothesDic[clothesID];
        PlayerPrefs.SetInt(clothesData.name + "_IsWear", wearClothes ? 1 : 0);
        DressClothesType clothesType = (DressClothesType)clothesData.dressType;
        string clothesTypeName = "";
        // Other dress types leave the name empty, and the string overload's lookup then needs an
        // entry keyed by the empty string.
        switch (clothesType)
        {
            case DressClothesType.Face:
                clothesTypeName = "tou_yifu";
                break;
            case DressClothesType.Body:
                clothesTypeName = "shenti_yifu";
                break;
            case DressClothesType.Pants:
                clothesTypeName = "kua_yifu";
                break;
        }

        if (wearClothes)
        {
            ChangeClothes(clothesData.image, clothesTypeName);
        }
        else
        {
            ChangeClothes("", clothesTypeName);
        }
    }

    /// <summary>
    /// 穿&&脱衣服
    /// </summary>
    public void ChangeClothes(string clothesName,string clothesPartName)
    {
        PlayerClothesInfo clothesInfo = dressClothesDic[clothesPartName];
        // Comparing names makes wearing the same item again do nothing. It also makes taking off
        // an already empty part do nothing, since an empty name equals an empty name.
        if (dressClothesDic[clothesPartName].clothesName.Equals(clothesName))
        {
            Debug.Log("该衣服已穿戴");
            return;
        }
        // The old saved name is cleared before SaveDressInfo writes the new one under the same
        // key.
        if (!string.IsNullOrEmpty(dressClothesDic[clothesPartName].clothesName))
        {
            Debug.Log("已经有衣服,删除原衣服保存信息");
            DeleteDressClothes(clothesPartName);
        }
       
        clothesInfo.clothesName = clothesName;
        
        
        if (string.IsNullOrEmpty(clothesName))  //脱衣服
        {
            clothesInfo.sprite = null;
            
        }
        else  //穿衣服
        {
            clothesInfo.sprite = Resources.Load<Sprite>(logoPath + clothesName);
        }

        // The choice is saved first, then every dress point is redrawn, not only this one.
        SaveDressInfo(clothesPartName, clothesName);
        UpdateDressInfo();
    }

    /// <summary>
    /// 脱掉衣服
    /// </summary>
    /// <param name="clothesPartName">衣服部位名</param>
    public void DeleteDressClothes(string clothesPartName)
    {
        // The key is the part name itself; prefixing the empty string leaves it unchanged.
        PlayerPrefs.SetString("" + clothesPartName, "");
    }

    /// <summary>
    /// 穿衣服
    /// </summary>
    /// <param name="clothesPartName">衣服部位名</param>
    public void SaveDressInfo(string clothesPartName,string clothesName)
    {
        PlayerPrefs.SetString("" + clothesPartName, clothesName);
    }
    

    /// <summary>
    /// 穿衣服&&脱衣服
    /// </summary>
    public void UpdateDressInfo()
    {
        foreach (PlayerClothesInfo info in dressClothesDic.Values)
        {
            info.DressThis();
        }
    }


    /// <summary>
    /// 获得衣服数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ClothesData GetClothesData(int id)
    {
        ClothesData data = null;
        // An unknown ID returns null instead of throwing; ClothesInfo.InitInfo would then fail
        // when it reads the data.
        clothesDic.TryGetValue(id, out data);
        return data;
    }



    /// <summary>
    /// 解锁衣服
    /// </summary>
    /// <param name="data"></param>
    /// <param name="byMoneyUnLock">是否需要钱才能解锁</param>
    /// <returns></returns>
    public bool UnLockClothes(ClothesData data,bool byMoneyUnLock = true)
    {

        // && binds tighter than ||, so this reads (enough money and still locked) or (free
        // unlock). A free unlock also runs on an item that is already unlocked and applies its
        // bonus again. Example: with costMoney 500, money 600 and the item locked, money drops to
        // 100.
        if (GlobalData.I_MoneyCount >= data.costMoney && !data.IsUnLock || !byMoneyUnLock)
        {
            data.IsUnLock = true;
            if (byMoneyUnLock)
            {
                GlobalData.I_MoneyCount -= data.costMoney;
            }
            
            WorkSkillManager.Instance.LearnSkill(data.methodBuff, data.buffType, data.buffValue);
            // With possibleGetMoney at 0.3, Random.value must exceed 0.7, which is about a 30%
            // chance. After 0.5 s the timer adds a random integer from rewardValue1 up to, but not
            // including, rewardValue2.
            if (UnityEngine.Random.value > (1 - GlobalData.possibleGetMoney))
            {
                GlobalTimer.Instance.AddTimer(0.5f, () =>
                {
                    int addMoney = UnityEngine.Random.Range(GlobalData.rewardValue1, GlobalData.rewardValue2);
                    GlobalData.I_JiLeiMoneyCount += addMoney;
                });
            }
            
            return true;
        }
        else
        {
            return false;
        }

        
    }

    /// <summary>
    /// 穿衣服
    /// </summary>
    /// <param name="data">衣服数据</param>
    public void WearThisClothes(ClothesData data)
    {
        //如果穿着这件衣服
        if (data.IsWear)
        {
            // Both branches change the part first, then clear every flag of this type, then set
            // this item's flag. After wearing, only this item of its type is flagged.
            ChangeClothes("", data.EquipPartName);
            ChangeAllToNotWear(data.ClothesType);
            data.IsWear = false;
        }
        else //如果没有穿着这件衣服
        {
            ChangeClothes(data.image, data.EquipPartName);
            ChangeAllToNotWear(data.ClothesType);
            data.IsWear = true;
        }
        // The open panel's rows pick up the new flags through this event.
        EventManager.OnClothesStateChange.BroadCastEvent();
    }


    /// <summary>
    /// 把所有衣服设置为没穿戴
    /// </summary>
    /// <param name="clothesType">衣服类型</param>
    public void ChangeAllToNotWear(DressClothesType clothesType)
    {
        // This walks the whole catalogue, including items that are still locked.
        foreach (ClothesData data in clothesDic.Values)
        {
            if (data.ClothesType == clothesType)
            {
                data.IsWear = false;
            }
        }
    }
}
