// Spending: instruments, work skills, places; clothes, shop and gym assistants are in SpendingShopTests.cs.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpendingTests
{
    /// The named child of a list row (the rows are named after their table row).
    public static T In<T>(string row, string name) where T : Component =>
        Host.AllObjects.First(g => g.name == row && g.activeInHierarchy).GetComponentsInChildren<Transform>(true).First(t => t.name == name).GetComponent<T>();

    static NumberInfo N(string s) => GameTool.GetNumberInfoByString(s);

    [Fact]
    public void InstrumentUnlockCostsMuscleRaisesGainDropsIconAndShowsThePanel()
    {
        using var game = GameRun.Played();
        // The rope (跳绳) needs muscle level 1. With 150 muscle its row offers 解锁 for 100.
        GlobalData.I_MuscleLevel = 1;
        game.Tap("mToggleInstrument:OnClickInstrument");
        GlobalData.N_MuscleCount = N("150");
        Assert.Equal("解锁", In<Text>("跳绳", "_mTextLabelUp").text);
        Assert.Equal("100", In<Text>("跳绳", "_mTextSpend").text);

        // Unlocking spends 100 (150 → 50), sets Lv.1 with a passive gain of 5, saves the level
        // under the row's name and drops the eqicon02 icon.
        game.Tap("跳绳/_mBtnLevelUp.OnClickLevelUp");
        Assert.Equal("Lv.1", In<Text>("跳绳", "_mTextLevel").text);
        Assert.Equal("50", GameRun.TextOf("mTextMuscleValue"));
        Assert.Equal("5", GameRun.TextOf("mTextAddMuscleValue"));
        Assert.Equal(1, PlayerPrefs.GetInt("跳绳_Level"));
        var icon = GameRun.Find<Image>("mImgDropItem(Clone)");
        Assert.True(icon.gameObject.activeInHierarchy);
        Assert.Equal("Image/InstrumentDropItem/eqicon02", icon.sprite.name);

        // The unlock panel appears after the drop, within 1.2 s.
        game.Run(1.2f);
        Assert.Equal("恭喜解锁器械", GameRun.TextOf("mTextName"));
        Assert.Equal("跳绳", GameRun.TextOf("mTextTip"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void LockedInstrumentAndTooLittleMuscleLevelNothingAndTheRedPointFollowsTheMuscle()
    {
        using var game = GameRun.Played();
        game.Tap("mToggleInstrument:OnClickInstrument");
        GlobalData.N_MuscleCount = N("1000");
        // At muscle level 0 the rope row asks for level 1 and cannot be tapped, yet with 1000
        // muscle the instrument red point shows. At 5 muscle it goes off.
        Assert.Equal("肌肉等级\nLv.1解锁", In<Text>("跳绳", "_mTextUp").text);
        Assert.False(Host.Tap("跳绳/_mBtnLevelUp.OnClickLevelUp"));
        Assert.True(GameRun.Shown("mGORedPoint_Instrument"));

        GlobalData.N_MuscleCount = N("5");
        Assert.False(GameRun.Shown("mGORedPoint_Instrument"));
        Assert.Equal("需要10", In<Text>("哑铃", "_mTextUp").text);
        // The dumbbell costs 10, so with 5 muscle its button is not tappable. Invoking onClick
        // anyway reaches the check, which tips 未达到条件.
        Assert.False(Host.Tap("哑铃/_mBtnLevelUp.OnClickLevelUp"));
        In<Button>("哑铃", "_mBtnLevelUp.OnClickLevelUp").onClick.Invoke(); // a press that comes after the muscle is spent
        Assert.Contains("未达到条件", GameRun.Tips());
        var dumbbell = InstrumentManager.Instance.GetInstrumentData(1);
        // LevelUpInstrumentData refuses too. Level, muscle and the missing drop icon all stay as
        // they were.
        Assert.False(InstrumentManager.Instance.LevelUpInstrumentData(dumbbell, 1));
        Assert.Equal(0, dumbbell.Level);
        Assert.Equal("5", GlobalData.N_MuscleCount.showInfo);
        Assert.False(GameRun.Shown("mImgDropItem(Clone)"));
    }

    [Fact]
    public void FreeAndVideoLevelUpsKeepTheirDailyCapsUntilTheNextDay()
    {
        using var game = GameRun.Played();
        // A fixed seed makes it repeatable which level-ups offer a bonus.
        Random.InitState(5);
        GlobalData.I_MuscleLevel = 1;
        game.Tap("mToggleInstrument:OnClickInstrument");
        var rope = InstrumentManager.Instance.GetInstrumentData(2);
        int frees = 0, videos = 0;
        for (int i = 0; i < 60; i++)
        {
            // VideoLevelUpIndex after a level-up is 0 for no offer, 1 for a free +1 or 5 for a
            // video +5.
            GlobalData.N_MuscleCount = rope.costMuscle; // all is spent on the level-up
            game.Tap("跳绳/_mBtnLevelUp.OnClickLevelUp");
            int add = rope.VideoLevelUpIndex, level = rope.Level;
            if (add == 0) continue;
            In<Button>("跳绳", "_mBtnLevelUp.OnClickLevelUp").onClick.Invoke(); // a paid level-up with no muscle: the bonus pays nothing here
            Assert.Equal(level, rope.Level);
            Assert.Equal(add == 1 ? "等级\n免费+1" : "等级\n+5", In<Text>("跳绳", "_mTextLevelValueInfo").text);
            Assert.Equal(add == 5, In<Transform>("跳绳", "_mGOVideo").gameObject.activeSelf);
            // Taking the offer raises the level by its amount without spending muscle, and clears
            // the offer.
            game.Tap("跳绳/_mBtnLevelUpValue.OnClickLevelValue");
            Assert.Equal(level + add, rope.Level);
            Assert.Equal(0, rope.VideoLevelUpIndex);
            Assert.Equal("0", GlobalData.N_MuscleCount.showInfo);
            if (add == 1) frees++; else videos++;
            // Over 60 level-ups, three free offers come first and then two video offers. The video
            // path logs ShowRewardVideoAd.
            Assert.True(videos == 0 || frees == 3, "videos come once the free ones are used up");
        }
        Assert.Equal(3, frees);
        Assert.Equal(2, videos);
        Assert.Contains(game.Log, l => l.Contains("ShowRewardVideoAd"));

        // TestNextDay clears the rope's daily free and video counts.
        game.Tap("TestNextDay");
        Assert.Equal(0, rope.TodayShowFreeLevelUpOneTimes);
        Assert.Equal(0, rope.TodayShowVideoLevelUpTimes);
    }

    [Fact]
    public void InstrumentLevelUpsSometimesPutMoneyInThePiggyBank()
    {
        using var game = GameRun.Played();
        Random.InitState(1);
        game.Tap("mToggleInstrument:OnClickInstrument");
        GlobalData.N_MuscleCount = N("10000");
        for (int i = 0; i < 20; i++) game.Tap("哑铃/_mBtnLevelUp.OnClickLevelUp");
        // Gifts are not paid at the moment of the taps. By 0.6 s at least one gift has arrived,
        // each between 10 and 49, so 20 level-ups hold at most 20 × 49.
        Assert.Equal(0, GlobalData.I_JiLeiMoneyCount);
        game.Run(0.6f);
        Assert.InRange(GlobalData.I_JiLeiMoneyCount, 10, 20 * 49);
        Assert.InRange(int.Parse(GameRun.TextOf("mTextCount").TrimStart('+')), 10, 49); // the last gift, by the pig
    }

    [Fact]
    public void LearningAWorkSkillWithMoneyTakesItAndBuffsTheInstrument()
    {
        using var game = GameRun.Played();
        GlobalData.I_MoneyCount = 80;
        game.Tap("mToggleWork:OnClickWork");
        // The skill row shows its effect and its price of 50.
        Assert.Equal("哑铃健身效率x2", In<Text>("哑铃技巧", "_mTextAddValue").text);
        Assert.Equal("50", In<Text>("哑铃技巧", "_mTextLockSpend").text);

        game.Tap("哑铃技巧/_mBtnLearnSkill.OnClickLearnThisSkill");
        game.Run(0.1f);
        // After a frame, 80 - 50 = 30 is left. The skill is saved under its name, its row leaves
        // the list, the reward panel shows and the dumbbell's buff becomes 2.
        Assert.Equal(30, GlobalData.I_MoneyCount);
        Assert.Equal("30", GameRun.TextOf("mTextMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("哑铃技巧_isUnLock"));
        Assert.False(GameRun.Shown("哑铃技巧"));
        Assert.Equal("哑铃技巧", GameRun.TextOf("mTextName"));
        Assert.Equal("哑铃健身效率x2", GameRun.TextOf("mTextTip"));
        Assert.Equal(2f, InstrumentManager.Instance.GetInstrumentData(1).BuffValue);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void WorkSkillsNeedTheirCostAndEachBuffTypeActsAndTheListShowsTen()
    {
        using var game = GameRun.Played();
        var skills = WorkSkillManager.Instance.workSkillDataDic.Values;
        game.Tap("mToggleWork:OnClickWork");
        // The list holds ten rows, and 冥想专注 is not yet among them.
        Assert.Equal(10, WorkSkillPlane.Instance.itemInfos.Count);
        Assert.False(GameRun.Shown("冥想专注"));

        game.Tap("哑铃技巧/_mBtnLearnSkill.OnClickLearnThisSkill"); // no money
        game.Tap("跳绳节奏/_mBtnLearnSkill.OnClickLearnThisSkill"); // no muscle
        Assert.True(GameRun.Shown("哑铃技巧") && GameRun.Shown("跳绳节奏"));
        // Both refusals leave every skill locked.
        Assert.All(skills, s => Assert.Equal(0, s.IsUnLock));

        // muscle: an instrument's gain, on its level's gain too
        GlobalData.I_MuscleLevel = 1;
        GlobalData.N_AddMuscleCount = N("5");
        var rope = InstrumentManager.Instance.GetInstrumentData(2);
        rope.Level = 1; // as a level-up leaves it, with its 5 a second
        GlobalData.N_MuscleCount = N("400");
        // 跳绳节奏 costs 300 muscle (400 → 100) and doubles the rope's buff, so its gain goes from 5
        // to 10.
        game.Tap("跳绳节奏/_mBtnLearnSkill.OnClickLearnThisSkill");
        Assert.Equal("100", GlobalData.N_MuscleCount.showInfo);
        Assert.Equal(2f, rope.BuffValue);
        Assert.Equal("10", rope.equipintadd.showInfo);
        Assert.Equal("10", GlobalData.N_AddMuscleCount.showInfo); // the total follows the row
        Assert.True(GameRun.Shown("冥想专注")); // the list refreshed: the eleventh comes in

        // videos: the total multiplier, learned at the second video
        game.Tap("呼吸法/_mBtnSeeVideo.OnClickVideo");
        // 呼吸法 needs two videos. After one it reads 1/2 and the multiplier is still 0. The second
        // learns it, sets the multiplier to 2 and removes the row.
        Assert.Equal("观看视频1/2次", In<Text>("呼吸法", "_mTextVideo").text);
        Assert.Equal(0f, GlobalData.I_AddMuscleTotalUpValue);
        game.Tap("呼吸法/_mBtnSeeVideo.OnClickVideo");
        Assert.Equal(2f, GlobalData.I_AddMuscleTotalUpValue);
        Assert.False(GameRun.Shown("呼吸法"));

        // money: an instrument's cost
        GlobalData.I_MoneyCount = 200;
        var barbell = InstrumentManager.Instance.GetInstrumentData(3);
        // 杠铃姿势 takes all 200 money and sets the barbell's cost factor to 0.8, leaving its muscle
        // cost at 400.
        game.Tap("杠铃姿势/_mBtnLearnSkill.OnClickLearnThisSkill");
        Assert.Equal(0, GlobalData.I_MoneyCount);
        Assert.Equal(0.8f, barbell.CostLessValue, 3);
        Assert.Equal("400", barbell.costMuscle.showInfo);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void BuyingAndChoosingAPlaceChangesTheBackgroundAndCountsIt()
    {
        using var game = GameRun.Played();
        game.Tap("mTogglePlace:OnClickPlace");
        GlobalData.I_MoneyCount = 1000;
        Assert.Equal("花费300", In<Text>("海滩", "_mTextUp").text);

        // 海滩 costs 300 (1000 → 700). The buy counts one unlocked place, sets the dumbbell's buff
        // to 2, tips 解锁成功, hides the lock button and offers 更换.
        game.Tap("海滩/_mBtnLock.OnClickLock");
        Assert.Equal(700, GlobalData.I_MoneyCount);
        Assert.Equal(1, GlobalData.I_UnLockScreenNumber);
        Assert.Equal(2f, InstrumentManager.Instance.GetInstrumentData(1).BuffValue);
        Assert.Contains("解锁成功", GameRun.Tips());
        Assert.False(In<Transform>("海滩", "_mBtnLock.OnClickLock").gameObject.activeSelf);
        Assert.Equal("更换", In<Text>("海滩", "_mTextChange").text);

        // Choosing the place marks it 已装备 and swaps the background to scene_2.
        game.Tap("海滩/_mBtnChange.onClickChangeScene");
        Assert.Equal("已装备", In<Text>("海滩", "_mTextChange").text);
        Assert.Equal("Image/Scene/scene_2", GameRun.Find<Image>("mImgBG").sprite.name);

        game.Tap("社区健身房/_mBtnLock.OnClickLock");
        // Buying and choosing 社区健身房 counts two places and sets the multiplier to 2. 海滩 goes back
        // to 更换 and unselected, and scene_1 is saved as NowBGPic. The restart restores both.
        game.Tap("社区健身房/_mBtnChange.onClickChangeScene");
        Assert.Equal(2, GlobalData.I_UnLockScreenNumber);
        Assert.Equal(2f, GlobalData.I_AddMuscleTotalUpValue);
        Assert.Equal("更换", In<Text>("海滩", "_mTextChange").text);
        Assert.Equal(0, PlayerPrefs.GetInt("海滩_isSelect"));
        Assert.Equal("Image/Scene/scene_1", PlayerPrefs.GetString("NowBGPic"));

        using var again = game.Restart();
        Assert.Equal("Image/Scene/scene_1", GameRun.Find<Image>("mImgBG").sprite.name);
        Assert.Equal(2, GlobalData.I_UnLockScreenNumber);
    }

    [Fact]
    public void APlaceWithTooLittleMoneyStaysLockedAndTheHandShowsForThreeSeconds()
    {
        using var game = GameRun.Played();
        game.Tap("mTogglePlace:OnClickPlace");
        GlobalData.I_MoneyCount = 1999;
        // 山顶 needs 2000, so 1999 is one short. Nothing is taken or saved, and the hand shows for 3
        // s.
        Assert.Equal("需要2000", In<Text>("山顶", "_mTextUp").text);
        game.Tap("山顶/_mBtnLock.OnClickLock");
        Assert.Equal(1999, GlobalData.I_MoneyCount);
        Assert.Equal(0, GlobalData.I_UnLockScreenNumber);
        Assert.Equal(0, PlayerPrefs.GetInt("山顶_isUnLock"));
        Assert.True(GameRun.Shown("mGOHand"));
        game.Run(3.1f);
        Assert.False(GameRun.Shown("mGOHand"));
    }
}
