// Spending: clothes, shop and gym assistants; the helpers are SpendingTests'.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SpendingTests;

public class SpendingShopTests
{
    /// <summary>
    /// Equip-state label of a clothes row, found with SpendingTests.In.
    /// </summary>
    static string State(string row) => In<Text>(row, "_mTextEquipState").text;
    static Image Dress(string point) => GameRun.Find<Image>(point);
    /// <summary>
    /// The named button, looked up among inactive children too, of every active ShopItemUI. Index i
    /// is the i-th active shop item.
    /// </summary>
    static Button[] ShopItems(string button) => Host.AllObjects.Where(g => g.activeInHierarchy && g.GetComponent<ShopItemUI>() != null)
        .Select(g => g.GetComponentsInChildren<Button>(true).First(b => b.name == button)).ToArray();

    [Fact]
    public void UnlockingAndWearingClothesDressesTheCharacterAndTakesOffTheOtherTop()
    {
        using var game = GameRun.Played();
        game.Tap("mToggleDress:OnClickDress");
        GlobalData.I_MoneyCount = 1000;
        // A row that is not bought hides its equip button.
        Assert.False(In<Transform>("健身背心", "_mBtnEquip.OnClickEquipClothes").gameObject.activeSelf);
        game.Tap("健身背心/_mBtnLock.OnClickLock");
        // 健身背心 costs 150 (1000 → 850). It is bought but not worn, and the buy raises instrument
        // 2's buff to 2.
        Assert.Equal(850, GlobalData.I_MoneyCount);
        Assert.Equal("未穿戴", State("健身背心"));
        Assert.Equal(2f, InstrumentManager.Instance.GetInstrumentData(2).BuffValue);

        game.Tap("健身背心/_mBtnEquip.OnClickEquipClothes");
        Assert.Equal("已穿戴", State("健身背心"));
        Assert.True(Dress("shenti_yifu_Dress").gameObject.activeInHierarchy);
        // Wearing it shows the body dress point with yifu_shenti_1. Wearing 运动T恤 next takes 健身背心
        // off, because both use that same point.
        Assert.Equal("Image/DressPic/yifu_shenti_1", Dress("shenti_yifu_Dress").sprite.name);

        game.Tap("运动T恤/_mBtnLock.OnClickLock");
        game.Tap("运动T恤/_mBtnEquip.OnClickEquipClothes");
        Assert.Equal("未穿戴", State("健身背心"));
        Assert.Equal("已穿戴", State("运动T恤"));
        Assert.Equal("Image/DressPic/yifu_shenti_2", Dress("shenti_yifu_Dress").sprite.name);

        using var again = game.Restart();
        // 1000 - 150 - 350 = 500, so 运动T恤 cost 350 and money is saved on quit. The worn top (id
        // 4), its sprite and the unworn 3 come back after the restart.
        Assert.Equal(350, GlobalData.I_MoneyCount);
        Assert.Equal("Image/DressPic/yifu_shenti_2", Dress("shenti_yifu_Dress").sprite.name);
        Assert.True(Dress("shenti_yifu_Dress").gameObject.activeInHierarchy);
        Assert.True(ClothesManager.Instance.GetClothesData(4).IsWear);
        Assert.False(ClothesManager.Instance.GetClothesData(3).IsWear);
        Assert.Empty(again.Exceptions);
    }

    [Fact]
    public void ClothesTabsListTheirTypeTooLittleMoneyShowsTheHandAndWearingAgainTakesOff()
    {
        using var game = GameRun.Played();
        game.Tap("mToggleDress:OnClickDress");
        GlobalData.I_MoneyCount = 100;
        // Each tab lists only its own type: Face shows the two hats, Pant the two trousers, and
        // the others are hidden.
        game.Tap(".Face:OnClickFace");
        Assert.True(GameRun.Shown("棒球帽") && GameRun.Shown("运动发带"));
        Assert.False(GameRun.Shown("健身背心") || GameRun.Shown("运动短裤"));
        game.Tap(".Pant:OnClickPant");
        Assert.True(GameRun.Shown("运动短裤") && GameRun.Shown("运动长裤"));
        Assert.False(GameRun.Shown("棒球帽"));

        // With 100 money against a cost of 120, the row reads 需要120. The buy is refused, no money
        // is taken and the hand pointer shows.
        Assert.Equal("需要120", In<Text>("运动短裤", "_mTextUp").text);
        game.Tap("运动短裤/_mBtnLock.OnClickLock");
        Assert.Equal(100, GlobalData.I_MoneyCount);
        Assert.False(ClothesManager.Instance.GetClothesData(5).IsUnLock);
        Assert.True(GameRun.Shown("mGOHand"));

        GlobalData.I_MoneyCount = 200;
        // The same label reads 花费120 once money is enough, with no tap in between, so it follows
        // the money value.
        Assert.Equal("花费120", In<Text>("运动短裤", "_mTextUp").text);
        game.Tap("运动短裤/_mBtnLock.OnClickLock");
        game.Tap("运动短裤/_mBtnEquip.OnClickEquipClothes");
        Assert.True(Dress("kua_yifu_Dress").gameObject.activeInHierarchy);
        // Equipping a worn item takes it off: the state reads 未穿戴, the kua dress point hides and
        // the saved kua_yifu key is emptied.
        game.Tap("运动短裤/_mBtnEquip.OnClickEquipClothes");
        Assert.Equal("未穿戴", State("运动短裤"));
        Assert.False(Dress("kua_yifu_Dress").gameObject.activeInHierarchy);
        Assert.Equal("", PlayerPrefs.GetString("kua_yifu"));
    }

    [Fact]
    public void ShopSetFromVideosIsClaimedAndWornWhole()
    {
        using var game = GameRun.Played();
        game.Tap(".OnClickShop");
        // Three video taps complete the item's 3/3 progress and hide its video button. Claiming
        // then unlocks clothes 1, 3 and 5 as one set and shows the reward panel.
        for (int i = 0; i < 3; i++) game.Tap("mGOItem(Clone)/_mBtnVideo.OnClickVideo");
        Assert.Equal("3/3", GameRun.TextOf("_mTextProcess"));
        Assert.False(ShopItems("_mBtnVideo.OnClickVideo")[0].gameObject.activeSelf);

        game.Tap("mGOItem(Clone)/.OnClickThisItem");
        Assert.Equal("获得套装", GameRun.TextOf("mTextName"));
        Assert.Equal("新手套装", GameRun.TextOf("mTextTip"));
        Assert.Equal("可穿戴", GameRun.TextOf("_mTextLabel"));
        Assert.All(new[] { 1, 3, 5 }, id => Assert.True(ClothesManager.Instance.GetClothesData(id).IsUnLock));

        game.Tap("mBtnConfirm.OnClickConfirm");
        // After the panel is confirmed, claiming the same item wears all three pieces, each on its
        // own dress point.
        game.Tap("mGOItem(Clone)/.OnClickThisItem");
        Assert.Equal("已穿戴", GameRun.TextOf("_mTextLabel"));
        Assert.All(new[] { "tou_yifu_Dress", "shenti_yifu_Dress", "kua_yifu_Dress" }, d => Assert.True(Dress(d).gameObject.activeInHierarchy));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void ShopRefusesUnfinishedItemsTakesMoneyOnceCountsLoginDaysAndPaysTheGiftVideos()
    {
        using var game = GameRun.Played();
        GlobalData.I_MoneyCount = 700;
        game.Tap(".OnClickShop");
        var claim = ShopItems(".OnClickThisItem");
        // Invoked directly so the 未满足条件 tip can be checked. With 700 money nothing is taken and
        // clothes 2 stays locked.
        claim[1].onClick.Invoke();
        Assert.Contains("未满足条件", GameRun.Tips());
        Assert.Equal(700, GlobalData.I_MoneyCount);
        Assert.False(ClothesManager.Instance.GetClothesData(2).IsUnLock);

        GlobalData.I_MoneyCount = 1000;
        claim[1].onClick.Invoke();
        // At 1000 the first invoke buys for 800 and the second wears the item, so money is taken
        // once: 1000 - 800 = 200.
        claim[1].onClick.Invoke();
        Assert.Equal(200, GlobalData.I_MoneyCount);
        Assert.Equal("已穿戴", claim[1].GetComponentInChildren<Text>().text);

        // Login days are read only when the shop items refresh. Resetting the value after the
        // broadcast shows that the label keeps the 2/2 shown at refresh.
        GlobalData.passLoginDayFromFirst = 2;
        EventManager.OnUpdateShopItemUI.BroadCastEvent();
        GlobalData.passLoginDayFromFirst = 0;
        Assert.Equal("2/2", claim[2].transform.parent.GetComponentsInChildren<Text>().First(t => t.name == "_mTextProcess").text);

        for (int i = 0; i < 5; i++) game.Tap(".OnClickSeeAD");
        // Five ad views pay 200 in all (200 → 400). The counter then reads 0/10 under the title
        // 老手超值礼.
        Assert.Equal(400, GlobalData.I_MoneyCount);
        Assert.Equal("老手超值礼", GameRun.TextOf("mTextTitle"));
        Assert.Equal("观看广告0/10", GameRun.TextOf("mTextSeeAD"));
    }

    [Fact]
    public void BuyingMuscleFromACoachAsksFirstThenPays()
    {
        using var game = GameRun.Played();
        GlobalData.I_MoneyCount = 1000;
        game.Tap(".OnClickSport");
        game.Tap("Coach1/_mBtnLevelUp.OnClickUp");
        // The coach asks first: the confirm panel names the 100 price, and money stays untouched
        // until confirm.
        Assert.Equal("是否花费100钞票\n立即获得1小时肌肉", GameRun.TextOf("mTextInfo"));
        Assert.Equal(1000, GlobalData.I_MoneyCount);

        game.Tap("ConfirmPanel/mGOContent/.OnClickConfirm");
        Assert.Equal(900, GlobalData.I_MoneyCount);
        Assert.Equal("1.2a", GameRun.TextOf("mTextMuscleValue")); // a tap's 1 for an hour of 3 s steps
        // The reward panel repeats the gain with a plus sign.
        Assert.Equal("获得肌肉值", GameRun.TextOf("mTextName"));
        Assert.Equal("+1.2a", GameRun.TextOf("mTextTip"));
    }

    [Fact]
    public void AssistantsRefuseTooLittleMoneyAndTooFewPlacesAndLevelWithThePlaces()
    {
        using var game = GameRun.Played();
        GlobalData.I_MoneyCount = 50;
        game.Tap(".OnClickSport");
        game.Tap("Coach1/_mBtnLevelUp.OnClickUp");
        // With 50 money the coach refuses with a tip and the hand, and no confirm panel opens. The
        // expert refuses while no place is unlocked, and its red point stays off.
        Assert.Contains("钞票不够哦,兼职可赚取钞票", GameRun.Tips());
        Assert.True(GameRun.Shown("mGOHand"));
        Assert.False(GameRun.Shown("mTextInfo"));
        game.Tap("Expert1/_mBtnLevelUp.OnClickUp");
        Assert.Contains("解锁场景数量不够", GameRun.Tips());
        Assert.False(GameRun.Shown("mGORedPoint_SportMan"));

        GlobalData.I_UnLockScreenNumber = 1;
        // The red point follows the unlocked-place count at once.
        Assert.True(GameRun.Shown("mGORedPoint_SportMan"));
        GlobalData.I_MoneyCount = 1000;
        game.Tap("Expert1/_mBtnLevelUp.OnClickUp");
        game.Tap("ConfirmPanel/mGOContent/.OnClickCancel");
        // Cancel leaves money as it was. Confirm takes 500, saves level 2 under 营养师_Level and sets
        // the total multiplier to 1.
        Assert.Equal(1000, GlobalData.I_MoneyCount);
        game.Tap("Expert1/_mBtnLevelUp.OnClickUp");
        game.Tap("ConfirmPanel/mGOContent/.OnClickConfirm");
        Assert.Equal(500, GlobalData.I_MoneyCount);
        Assert.Equal(1f, GlobalData.I_AddMuscleTotalUpValue);
        Assert.Equal(2, PlayerPrefs.GetInt("营养师_Level"));
        Assert.Equal("健身效率+2", In<Text>("Expert1", "_mTextInfo").text);

        game.Tap("mBtnConfirm.OnClickConfirm");
        game.Tap("Expert1/_mBtnLevelUp.OnClickUp");
        // With one place, the expert at level 2 offers no further buy: no confirm panel opens and
        // money stays at 500.
        Assert.False(GameRun.Shown("mTextInfo"));
        Assert.Equal(500, GlobalData.I_MoneyCount);
    }
}
