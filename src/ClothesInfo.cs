/*
 * Shows one clothing item in the clothes panel list and handles its unlock and equip buttons.
 * InitInfo binds the named UI children and keeps the ClothesData. It fills the logo, name and
 * bonus text once, then calls UpdateUI. UpdateUI redraws only the lock and wear state, so it can
 * be called again whenever money or wear flags change. Unlocking and wearing go through
 * ClothesManager, and a failed unlock asks the panel to show its hand hint.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 衣服信息组件
/// </summary>
public class ClothesInfo : UIBaseChild
{
    
    ClothesData data;
    string upInsName = "";
    private readonly string _mImgLogo = "_mImgLogo"; private readonly string _mTextName = "_mTextName";
    private readonly string _mTextLevel = "_mTextLevel";
    private readonly string _mTextDes = "_mTextDes"; private readonly string _mTextAddValue = "_mTextAddValue";
    private readonly string _mTextSpend = "_mTextSpend"; private readonly string _mBtnLevelUp = "_mBtnLevelUp";
    private readonly string _mBtnLock = "_mBtnLock"; private readonly string _mTextUp = "_mTextUp";
    private readonly string _mTextLockSpend = "_mTextLockSpend";
    private readonly string _mTextBuffValue = "_mTextBuffValue";
    private readonly string _mTextCostLessValue = "_mTextCostLessValue"; 
    private readonly string _mTextEquipState = "_mTextEquipState";  //衣服穿戴状态
    private readonly string _mBtnEquip = "_mBtnEquip"; //衣服穿戴按钮

   public void InitInfo(ClothesData _data)
    {
        BindUI();
        data = _data;
        // A methodBuff of 0 names no single instrument, so upInsName keeps its empty default and
        // the all-equipment text below replaces the per-instrument text.
        if (data.methodBuff != 0)
        {
            upInsName = InstrumentManager.Instance.GetInstrumentData(data.methodBuff).name;
        }

        _Get<Image>(_mImgLogo).sprite = Resources.Load<Sprite>(ClothesManager.Instance.logoPath + data.image);
        _Get<Text>(_mTextName).text = data.name;
        //衣服描述
        if (data.buffType == 1) //健身效率
        {
          _Get<Text>(_mTextAddValue).text = string.Format("{0}健身效率x{1}",upInsName,data.buffValue);
        }
        else if (data.buffType == 2) //升级花费
        {
            // buffValue is a fraction here, so 0.2 is shown as 20%.
            _Get<Text>(_mTextAddValue).text = string.Format("{0}升级便宜{1}%", upInsName, data.buffValue * 100);
        }
        //套餐
        if (data.methodBuff == 0)
        {
            if (data.buffType == 1) //健身效率
            {
                _Get<Text>(_mTextAddValue).text = string.Format("全体器材健身效率x{0}",data.buffValue);
            }
            else if (data.buffType == 2) //升级花费
            {
                _Get<Text>(_mTextAddValue).text = string.Format("全体器材升级便宜{0}%",data.buffValue * 100);
            }
         
        }
        UpdateUI();
    }

    public void UpdateUI()
    {
        // The locked branch below does not touch the equip button, so that button keeps the state
        // the prefab or an earlier call left it in.
        if (data.IsUnLock)
        {
            _Get<Button>(_mBtnLock).gameObject.SetActive(false);
            _Get<Button>(_mBtnEquip).gameObject.SetActive(true);
            if (data.IsWear)
            {
                _Get<Text>(_mTextEquipState).text = "已穿戴";
            }
            else
            {
                _Get<Text>(_mTextEquipState).text = "未穿戴";
            }
            
        }
        else
        {
            _Get<Button>(_mBtnLock).gameObject.SetActive(true);
            // The button is green when the player can afford the item and grey otherwise. This is
            // only a hint, because UnLockClothes checks the money again.
            if (GlobalData.I_MoneyCount >= data.costMoney)
            {
              _Get<Button>(_mBtnLock).GetComponent<Image>().color = new Color32(52, 178, 99, 255);
              _Get<Text>(_mTextUp).text = "花费" + data.costMoney;
            }
            else
            {
                _Get<Button>(_mBtnLock).GetComponent<Image>().color = new Color32(111, 111, 111, 255);
                _Get<Text>(_mTextUp).text = string.Format("需要{0}",data.costMoney);
            }
        }
    }
    private void OnClickLock()
    {
        // UnLockClothes deducts the money and saves the unlock. It returns false when money is
        // short or the item is already unlocked.
        if(ClothesManager.Instance.UnLockClothes(data))
        {
            SDKLogManager.SendOnceEvent("FirstBuySkin");
            UpdateUI();
            MonoSingleton<TipPanel>.Instance.ShowUITip(Language.GetLanguage("TIP_UNLOCK_SCCESSFUL"), TipType.MessageTip);
        }
        else
        {
            MonoSingleton<ClothesPlane>.Instance.ClickShowHand();
        }
    }
    private void OnClickEquipClothes()
    {
        // There is no local redraw here: WearThisClothes broadcasts OnClothesStateChange, which
        // makes the open panel call UpdateUI on every row.
        ClothesManager.Instance.WearThisClothes(data);
    }

    public void SetToNotWear()
    {
        // The setter writes PlayerPrefs at once, so the flag survives a restart.
        data.IsWear = false;
        UpdateUI();
    }
}
