// The body: muscle level-up with the skeleton's growth (MusclePlane, MuscleManager, BodyAddItem, PlayerSpineConfig,
// VirtualSpineConfig, JointData, MoveJointData, BodySizeCmShowData, DressPointManager), its reset (ConfirmPanel) and the
// size targets (TargetPanel, TargetTaskUI).
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BodyTests
{
    /// <summary>
    /// Three parts are both the fewest a level-up accepts and the most that can be chosen at once.
    /// </summary>
    static readonly string[] Chosen = { "RightArm", "LeftArm", "Chest" };

    /// <summary>
    /// The muscle stock as a double, for comparing costs and refunds.
    /// </summary>
    static double Muscle => GlobalData.N_MuscleCount.showNumber;

    /// <summary>
    /// Throws KeyNotFoundException for a bone the config does not list.
    /// </summary>
    static JointData Joint(string bone) => PlayerSpineConfig.Instance.jointInfoDic[bone];

    /// <summary>
    /// Text of the _mTextLength child under the part's BodyAddItem, for example "29.5cm".
    /// </summary>
    static string Length(string part) => GameRun.Find<BodyAddItem>(part).transform.Find("_mTextLength").GetComponent<Text>().text;


    // Opens the muscle tab (again, through the bottom bar) and chooses the parts.
    static void OpenAndChoose(GameRun game, params string[] parts)
    {
        // The instrument tab is opened first so the muscle tab is always reached from another tab
        // through the bottom bar.
        game.Tap("mToggleInstrument:OnClickInstrument");
        game.Tap("mToggleMuscle:OnClickMuscle");
        foreach (string part in parts) game.Tap(part);
    }

    static void LevelUp(GameRun game, int times)
    {
        for (int i = 0; i < times; i++)
        {
            // Adds exactly the current cost before each tap, so each level-up is affordable and
            // the stock ends where it started.
            GlobalData.N_MuscleCount += MuscleManager.Instance.needMuscleUpValue;
            game.Tap("mBtnCilck.OnClickLevelUP");
        }
    }

    [Fact]
    public void LevelUpPaysTheCostGrowsTheChosenPartsAndSavesThem()
    {
        using var game = new GameRun();
        OpenAndChoose(game, Chosen);
        Assert.Equal("肌肉等级Lv.0", GameRun.TextOf("mTextLevel"));
        // Level 0 costs 50 and level 1 costs 87; the hand click value becomes 2 after the first
        // level.
        Assert.Equal("50", GameRun.TextOf("mTextSpend"));
        double start = Muscle;
        game.Tap("mBtnCilck.OnClickLevelUP");
        Assert.Equal(start - 50, Muscle);
        Assert.Equal("肌肉等级Lv.1", GameRun.TextOf("mTextLevel"));
        Assert.Equal("87", GameRun.TextOf("mTextSpend"));
        Assert.Equal("2", GameRun.TextOf("mTextClickAddMuscleHandValue"));
        Assert.Contains("升级成功", GameRun.Tips());
        // The arm bone grows to 1 + 0.4 / 3 ≈ 1.1333 and the chest to 1 + 0.3 / 3 = 1.1, compared
        // to four decimals.
        Assert.Equal(1 + 0.4f / 3, Joint("youdabi").bone.ScaleY, 4);
        Assert.Equal(1 + 0.3f / 3, Joint("shenti_1").bone.ScaleY, 4);
        Assert.Equal(-Joint("youjian").bone.ScaleX, Joint("zuojian").bone.ScaleX, 4); // the left side grows as the right does
        // An unchosen leg keeps its scale of 1.
        Assert.Equal(1f, Joint("youdatui").bone.ScaleY);
        Assert.Equal("29.5cm", Length("RightArm"));
        Assert.Equal("92cm", Length("Chest"));
        Assert.Equal("40cm", Length("RightLeg"));

        // The restart must restore the level, bone scales, shown lengths, the chest toggle and the
        // three chosen parts from saved data.
        using var again = game.Restart();
        Assert.Equal(1, GlobalData.I_MuscleLevel);
        Assert.Equal(1 + 0.4f / 3, Joint("youdabi").bone.ScaleY, 4);
        Assert.Equal("29.5cm", Length("RightArm"));
        Assert.True(GameRun.Find<Toggle>("Chest").isOn);
        Assert.Equal(3, MusclePlane.Instance.i_CurrentSelectBodyPart);
        Assert.Empty(again.Exceptions);
    }

    [Fact]
    public void FewerThanThreePartsAFourthPartOrTooLittleMuscleAreRefusedWithATip()
    {
        using var game = new GameRun();
        OpenAndChoose(game, "RightArm", "LeftArm");
        double start = Muscle;
        // Two parts are refused with a tip: no level gained and no muscle taken.
        game.Tap("mBtnCilck.OnClickLevelUP");
        Assert.Contains("至少选择三个部位", GameRun.Tips());
        Assert.Equal(0, GlobalData.I_MuscleLevel);
        Assert.Equal(start, Muscle);

        game.Tap("Chest");
        // A fourth part is refused and its toggle set back off; unchoosing the chest frees a slot
        // for the leg.
        game.Tap("RightLeg");
        Assert.Contains("最多同时只能锻炼3个部位", GameRun.Tips());
        Assert.False(GameRun.Find<Toggle>("RightLeg").isOn);
        Assert.Equal(3, MusclePlane.Instance.i_CurrentSelectBodyPart);
        game.Tap("Chest");
        game.Tap("RightLeg");
        Assert.True(GameRun.Find<Toggle>("RightLeg").isOn);

        // 49 is one below the cost of 50, so the button hides while the second cost text still
        // shows 50.
        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("49");
        Assert.False(GameRun.Shown("mBtnCilck.OnClickLevelUP"));
        Assert.Equal("50", GameRun.TextOf("mTextSpend2"));
        MusclePlane.Instance.OnClickLevelUP(); // as the tutorial's level-up step calls it
        Assert.Contains("未达到条件", GameRun.Tips());
        Assert.Equal(0, GlobalData.I_MuscleLevel);
        Assert.Equal(1f, Joint("youdatui").bone.ScaleY);
    }

    [Fact]
    public void EveryThirdGrowthIsASizeStepWithTheNextImageOffsetAndClothes()
    {
        using var game = new GameRun();
        OpenAndChoose(game, Chosen);
        var chestClothes = GameRun.Find<Image>("shenti_yifu_Dress").transform;
        Vector3 clothesAt = chestClothes.localPosition;
        // Two growths keep size index 0, while the hand's offset already holds its own shift plus
        // the body's, (-30, 10).
        LevelUp(game, 2);
        Assert.Equal(0, Joint("youdabi").CurrentSizeIndex);
        Assert.Equal(new Vector2(-30, 10), PlayerSpineConfig.Instance.moveJointInfoDic["UP_RIGHT_HAND"].PosOffset); // its own shift, then the body's
        // The third growth is a size step: index 1, scale back to 1, the next image with its
        // offset, and the chest clothes scaled 1.12 and raised 2.
        LevelUp(game, 1);
        var arm = Joint("youdabi");
        Assert.Equal(1, arm.CurrentSizeIndex);
        Assert.Equal(1f, arm.bone.ScaleY);
        Assert.Equal(new Vector2(-1, 0), arm.PosOffset);
        Assert.Equal("small_dabi", PlayerSpineConfig.Instance.mSkeleton.FindSlot("youdabi").Attachment.RegionName);
        Assert.Equal(1, VirtualSpineConfig.Instance.virtualJointInfo["youdabi"].CurrentSizeIndex);
        Assert.Equal(new Vector2(-1, 1), Joint("youjian").PosOffset);
        Assert.Equal(1.12f, chestClothes.localScale.x, 4);
        Assert.Equal(clothesAt.y + 2, chestClothes.localPosition.y, 4);
        // The body group moves every limb: twice by the small step, then by the middle one once the parts are bigger;
        // the chosen hands, listed before the body, also move by their own steps.
        var hand = PlayerSpineConfig.Instance.moveJointInfoDic["UP_RIGHT_HAND"].PosOffset;
        // The hand ends at x -50 and y 50 / 3 ≈ 16.667, checked to three decimals.
        Assert.Equal(-50, hand.x, 3);
        Assert.Equal(50 / 3f, hand.y, 3);
        Assert.Equal(50 / 3f, PlayerSpineConfig.Instance.moveJointInfoDic["UP_LEFT_LEG"].PosOffset.x, 3);
        LevelUp(game, 1); // the next steps grow towards the middle target

        // After the size step the arm grows by the middle target's step: 1 + 0.3 / 3 = 1.1.
        Assert.Equal(1 + 0.3f / 3, arm.bone.ScaleY, 4);
    }

    [Fact]
    public void FreeLevelUpThroughAVideoUpToThreeTimesADay()
    {
        using var game = new GameRun();
        OpenAndChoose(game, Chosen);
        game.Tap("mBtnCilck.OnClickLevelUP");
        game.Tap("mBtnCilck.OnClickLevelUP");
        // A short run after two paid level-ups lets the free level-up button appear.
        game.Run(0.1f);
        double muscle = Muscle;
        for (int i = 0; i < 3; i++)
        {
            int level = GlobalData.I_MuscleLevel;
            // Reads the free levels from the "+N" in the info text; after the video and one second
            // the level must rise by exactly N.
            int more = int.Parse(GameRun.TextOf("mTextLevelValueInfo").Split('+')[1]);
            game.Tap("mBtnLevelUpValue.OnClickLevelValue");
            game.Run(1);
            Assert.Equal(level + more, GlobalData.I_MuscleLevel);
        }
        // Free level-ups cost no muscle; after three the button hides until the test's next-day
        // button is tapped.
        Assert.Equal(muscle, Muscle);
        Assert.Contains(game.Log, l => l.Contains("ShowRewardVideoAd"));
        Assert.False(GameRun.Shown("mBtnLevelUpValue.OnClickLevelValue"));
        game.Tap("TestNextDay");
        game.Tap("mToggleInstrument:OnClickInstrument");
        game.Tap("mToggleMuscle:OnClickMuscle");
        game.Run(0.1f);
        Assert.True(GameRun.Shown("mBtnLevelUpValue.OnClickLevelValue"));
        game.Tap("Chest");
        // With the chest unchosen only two parts remain, so the free level-up is refused like a
        // paid one.
        game.Tap("mBtnLevelUpValue.OnClickLevelValue");
        Assert.Contains("至少选择三个部位", GameRun.Tips());
    }

    [Fact]
    public void ResetFor200MoneyPutsEverySizeAndOffsetBackAndTellsTheMuscle()
    {
        using var game = new GameRun();
        OpenAndChoose(game, Chosen);
        LevelUp(game, 4);
        game.Tap("TestAddMoney");
        double muscle = Muscle;
        game.Tap(".OnClickResertBodySize");
        Assert.StartsWith("是否花费200钞票重置身材吗", GameRun.TextOf("mTextInfo"));
        game.Tap(".OnClickConfirm");
        // The reset charges 200 money and returns 314.21 muscle while the level stays 4.
        Assert.Equal(800, GlobalData.I_MoneyCount);
        Assert.Contains("身体已重置,返还了314.21肌肉值", GameRun.Tips());
        Assert.Equal(muscle + 314.21, Muscle, 2);
        Assert.Equal(4, GlobalData.I_MuscleLevel);
        foreach (var joint in PlayerSpineConfig.Instance.jointInfoDic.Values)
        {
            Assert.Equal(0, joint.CurrentSizeIndex);
            // Abs because mirrored left-side bones have negative scales, so a reset bone reads 1
            // or -1.
            Assert.Equal(1f, System.Math.Abs(joint.bone.ScaleY));
            Assert.Equal(Vector2.zero, joint.PosOffset);
        }
        Assert.Equal(0, VirtualSpineConfig.Instance.virtualJointInfo["youdabi"].CurrentSizeIndex);
        Assert.Equal("mini", PlayerSpineConfig.Instance.mSkeleton.Skin.Name);
        Assert.Equal("25cm", Length("RightArm"));
        Assert.Equal("80cm", Length("Chest"));
        Assert.Equal(1f, GameRun.Find<Image>("shenti_yifu_Dress").transform.localScale.x, 4);
        LevelUp(game, 1);
        // After the reset, growth starts again from the first step.
        Assert.Equal(1 + 0.4f / 3, Joint("youdabi").bone.ScaleY, 4);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void ResetWithTooLittleMoneyShowsATipAndTheHandAndCancelDoesNothing()
    {
        using var game = new GameRun();
        OpenAndChoose(game, Chosen);
        LevelUp(game, 1);
        // 199 is one below the price: a tip and a hint hand that hides within 3.1 seconds, with
        // nothing charged or reset.
        GlobalData.I_MoneyCount = 199;
        game.Tap(".OnClickResertBodySize");
        game.Tap(".OnClickConfirm");
        Assert.Contains("钞票不足，兼职可赚取钞票", GameRun.Tips());
        Assert.True(JianZhiButtonState.Instance.hand.activeSelf);
        Assert.Equal(199, GlobalData.I_MoneyCount);
        Assert.Equal("29.5cm", Length("RightArm"));
        game.Run(3.1f);
        Assert.False(JianZhiButtonState.Instance.hand.activeSelf);

        GlobalData.I_MoneyCount = 500;
        game.Tap(".OnClickResertBodySize");
        // Cancel closes the panel and leaves money and body as they were.
        game.Tap(".OnClickCancel");
        Assert.False(GameRun.Shown("mTextInfo"));
        Assert.Equal(500, GlobalData.I_MoneyCount);
        Assert.Equal(1 + 0.4f / 3, Joint("youdabi").bone.ScaleY, 4);
    }

    [Fact]
    public void AReachedSizePaysItsMoneyOnceAndTheRedPointFollows()
    {
        using var game = GameRun.Played();
        // The extra muscle pays for the five level-ups later in this test.
        game.Tap("TestAddMuscle");
        OpenAndChoose(game, Chosen);
        Assert.False(GameRun.Shown("mGORedPoint_TargetSize"));
        game.Tap("mBtnCilck.OnClickLevelUP");
        Assert.True(GameRun.Shown("mGORedPoint_TargetSize"));
        game.Tap(".OnClickGameTarget");
        // One level-up takes the chest to 92cm, past its 88cm target, which lights the red point.
        Assert.Equal("当前92cm  目标88cm", Row("UP_BODY", "_mTextInfo2").text);
        Assert.Equal("当前29.5cm  目标27.5cm", Row("UP_RIGHT_HAND", "_mTextInfo2").text);

        game.Tap("UP_BODY/_mBtnClick.OnClickGetReward");
        Assert.Equal(100, GlobalData.I_MoneyCount);
        Assert.Equal("100", TargetPanel.Instance._Get<Text>("mTextMoney").text);
        Assert.Contains("获得钞票+100", GameRun.Tips());
        Assert.Equal("当前92cm  目标96cm", Row("UP_BODY", "_mTextInfo2").text);
        // Claiming pays 100 once; the row moves to the next target, 96cm, with the bar at half,
        // and a second tap on the button is refused.
        Assert.Equal(0.5f, Row<Image>("UP_BODY", "_mImgBar").fillAmount, 4);
        Assert.False(Host.Tap("UP_BODY/_mBtnClick.OnClickGetReward"));
        Assert.Equal(100, GlobalData.I_MoneyCount);

        LevelUp(game, 5); // past every chest and arm size: each last target is reached and claimed
        game.Tap(".OnClickGameTarget");
        foreach (string row in new[] { "UP_BODY", "UP_RIGHT_HAND", "UP_LEFT_HAND" })
        {
            // Host.Tap returns false once a row has nothing left to claim, which ends each loop.
            while (Host.Tap(row + "/_mBtnClick.OnClickGetReward")) { }
            Assert.True(Row(row, "_mTextFinish").gameObject.activeSelf);
        }
        Assert.False(GameRun.Shown("mGORedPoint_TargetSize"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void ARowNotYetReachedCannotBeClaimedAndGoesToTheMuscleTab()
    {
        using var game = GameRun.Played();
        game.Tap(".OnClickGameTarget");
        // An unreached row refuses the claim and pays nothing; its go-to button closes the target
        // panel and opens the muscle tab.
        Assert.False(Host.Tap("UP_LEFT_LEG/_mBtnClick.OnClickGetReward"));
        Assert.Equal(0, GlobalData.I_MoneyCount);
        Assert.Equal("当前40cm  目标45cm", Row("UP_LEFT_LEG", "_mTextInfo2").text);
        game.Tap("UP_LEFT_LEG/_mBtnGoTo.OnClickGoTo");
        Assert.False(TargetPanel.Instance.isThisUIShow);
        Assert.True(MusclePlane.Instance.isThisUIShow);
        Assert.Equal("肌肉等级Lv.0", GameRun.TextOf("mTextLevel"));
    }

    [Fact]
    public void TheRedPointStaysWhileAFurtherReachedStepIsLeft()
    {
        using var game = GameRun.Played();
        game.Tap("TestAddMuscle");
        OpenAndChoose(game, "Chest", "Belly", "RightArm");
        game.Tap("mBtnCilck.OnClickLevelUP");
        game.Tap("mBtnCilck.OnClickLevelUP");
        game.Tap(".OnClickGameTarget");
        while (Host.Tap("UP_RIGHT_HAND/_mBtnClick.OnClickGetReward")) { }
        game.Tap("UP_BODY/_mBtnClick.OnClickGetReward");
        game.Tap("UP_BODY/_mBtnClick.OnClickGetReward");
        // After two chest claims the current size equals the next target, 104cm, and that still
        // counts as reached: the red point stays until the third claim, which brings the total to
        // 480.
        Assert.Equal("当前104cm  目标104cm", Row("UP_BODY", "_mTextInfo2").text);
        Assert.True(GameRun.Shown("mGORedPoint_TargetSize"));
        game.Tap("UP_BODY/_mBtnClick.OnClickGetReward");
        Assert.Equal(480, GlobalData.I_MoneyCount);
        Assert.False(GameRun.Shown("mGORedPoint_TargetSize"));
    }

    static Text Row(string row, string key) => Row<Text>(row, key);

    /// <summary>
    /// First throws InvalidOperationException when no row has that name.
    /// </summary>
    static T Row<T>(string row, string key) where T : Component
        => TargetPanel.Instance.itemInfos.First(i => i.name == row)._Get<T>(key);
}
