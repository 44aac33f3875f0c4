/*
 * Plays the start-task list, the daily tasks, the fan letters and the tutorial mostly by tapping
 * scene objects. It also calls the task managers and broadcasts OnUpdateDailyTaskData directly, to
 * reach claims and counts a player cannot tap. Row finds a child inside a task row, while
 * LevelUpMuscle and ChooseAndConfirm repeat the player's set-up steps. Money, task progress and
 * saved flags outlive Restart, so several tests check what a second run still shows or refuses.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Start tasks, daily tasks, fan mail and the tutorial, driven through the scenes.
public class TaskTests
{
    // A child of a list row (rows are named after their task, letters after their ID).
    static GameObject Row(string row, string key) =>
        Host.AllObjects.First(g => g != null && g.name == key && g.transform.parent != null && g.transform.parent.name == row);

    /// <summary>
    /// Reads a row's progress label, written as "进度:current/target次" in the checks below.
    /// </summary>
    static string Progress(string row) => Row(row, "_mTextInfoProcess").GetComponent<Text>().text;


    // Chooses three body parts and levels the muscle up the given times, as the player does.
    static void LevelUpMuscle(GameRun game, int times)
    {
        // Sets enough muscle that every level-up tap can be paid for, then picks three parts, the
        // count the tutorial tests show the game insists on.
        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("100a");
        foreach (string part in new[] { "RightArm", "Chest", "LeftLeg" }) game.Tap(part);
        for (int i = 0; i < times; i++) game.Tap("mBtnCilck.OnClickLevelUP");
    }

    [Fact]
    public void StartTasksCountFromPlayClaimEachThenTheBigRewardShowsTheMail()
    {
        using var game = new GameRun();
        // Four level-ups, three on 哑铃, one on 跳绳 and one job fill the start tasks. The muscle row
        // still reads 3/3 after four level-ups.
        LevelUpMuscle(game, 4);
        game.Tap("mToggleInstrument:OnClickInstrument");
        for (int i = 0; i < 3; i++) game.Tap("哑铃/_mBtnLevelUp.OnClickLevelUp");
        game.Tap("跳绳/_mBtnLevelUp.OnClickLevelUp");
        game.Tap("mBtnJianZhi.OnClickOpenJianZhi");
        game.Tap("发传单/_mBtnWork.OnClickWork");
        game.Tap(".OnClickStartTask");
        Assert.Equal("进度:3/3次", Progress("肌肉进阶"));
        Assert.Equal("进度:3/3次", Progress("器械入门"));
        Assert.True(GameRun.Shown("mGORedPoint_StartTask"));

        float money = GlobalData.I_MoneyCount;
        foreach (string task in new[] { "初次锻炼", "器械入门", "解锁跳绳", "第一份工", "肌肉进阶" })
            game.Tap(task + "/_mBtnClick.OnClickGetReward");
        // The five claims together add 430, and the big reward adds 500 more for a total of 930.
        // Its tip names the 500.
        Assert.Equal(money + 430, GlobalData.I_MoneyCount);
        Assert.True(Row("初次锻炼", "_mGOFinish").activeSelf);
        game.Tap("mBtnReward.OnClickGetAllReward");
        Assert.Equal(money + 930, GlobalData.I_MoneyCount);
        Assert.Equal("奖励+500钞票", GameRun.TextOf("mTextTip"));
        game.Tap("mBtnConfirm.OnClickConfirm");
        // After the confirm, the mail entry appears and the start-task item is no longer shown.
        Assert.True(GameRun.Shown("mGOEmail"));
        Assert.False(GameRun.Shown("mGOStartTaskItem"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void StartTaskRefusesUnfinishedSecondAndEarlyClaimsAndGoToOpensTheTab()
    {
        using var game = new GameRun();
        var tasks = StartTaskManager.Instance.dailyTaskInfoDic;
        float money = GlobalData.I_MoneyCount;
        game.Tap(".OnClickStartTask");
        // With nothing done, the claim button of 器械入门 is hidden. The direct calls below must also
        // pay nothing and leave the big-reward button disabled.
        Assert.False(Row("器械入门", "_mBtnClick.OnClickGetReward").activeSelf);
        StartTaskManager.Instance.DailyTaskGetReward(tasks[2]);
        StartTaskManager.Instance.DailyTaskGetBigReward();
        Assert.Equal(money, GlobalData.I_MoneyCount);
        Assert.False(GameRun.Find<Button>("mBtnReward.OnClickGetAllReward").interactable);
        Assert.False(GameRun.Shown("mGORedPoint_StartTask"));

        // Another instrument's level-up does not count for the dumbbell task.
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_Instrument, 3, 1);
        // tasks[2] counts only its own instrument, so a level-up of instrument 3 leaves it at 0.
        Assert.Equal(0, tasks[2].CurrentProcess);
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_MuscleLevel, 0, 1);
        Assert.True(GameRun.Shown("mGORedPoint_StartTask"));
        // One muscle level-up finishes tasks[1] and lights the red point. Claiming it twice pays
        // 50 once, and the red point goes out again.
        StartTaskManager.Instance.DailyTaskGetReward(tasks[1]);
        StartTaskManager.Instance.DailyTaskGetReward(tasks[1]);
        Assert.Equal(money + 50, GlobalData.I_MoneyCount);
        Assert.False(GameRun.Shown("mGORedPoint_StartTask"));

        game.Tap(".OnClickStartTask");
        // GoTo hides its button after use. 解锁跳绳 switches to the instrument tab, and 第一份工 shows the
        // hand on the job button.
        game.Tap("解锁跳绳/_mBtnGoTo.OnClickGoTo");
        Assert.False(Row("解锁跳绳", "_mBtnGoTo.OnClickGoTo").activeInHierarchy);
        Assert.True(GameRun.Find<Toggle>("mToggleInstrument:OnClickInstrument").isOn);
        game.Tap(".OnClickStartTask");
        game.Tap("第一份工/_mBtnGoTo.OnClickGoTo");
        Assert.True(JianZhiButtonState.Instance.hand.activeSelf);
    }

    [Fact]
    public void DailyTasksCountClaimAndStartOverOnANewDay()
    {
        using var first = new GameRun();
        // The restarted run reads the start tasks' big reward as taken. The first start-task test
        // shows mGOEmail in that state, and the daily-task button is tapped inside it.
        PlayerPrefs.SetInt("StartTaskManager_IsGetTodayBigReward", 1);
        using var game = first.Restart();
        LevelUpMuscle(game, 3);
        // Three level-ups fill 每日锻炼 and light the daily red point, and the claim pays 100.
        Assert.True(GameRun.Shown("mGODailyTaskRedPoint"));
        game.Tap("mGOEmail/.OnClickDailyTaskPanel");
        Assert.Equal("进度:3/3次", Progress("每日锻炼"));
        float money = GlobalData.I_MoneyCount;
        game.Tap("每日锻炼/_mBtnClick.OnClickGetReward");
        Assert.Equal(money + 100, GlobalData.I_MoneyCount);
        Assert.True(Row("每日锻炼", "_mGOFinish").activeSelf);
        Assert.False(GameRun.Shown("mGODailyTaskRedPoint"));

        // After TestNextDay and reopening the panel, the row is back to 0/3 and offers GoTo
        // instead of the claim.
        game.Tap("TestNextDay");
        game.Tap(".OnClickClose");
        game.Tap("mGOEmail/.OnClickDailyTaskPanel");
        Assert.Equal("进度:0/3次", Progress("每日锻炼"));
        Assert.True(Row("每日锻炼", "_mBtnGoTo.OnClickGoTo").activeSelf);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void DailyTaskRefusesStaleAndEarlyClaimsAndPaysTheBigRewardOncePerDay()
    {
        using var game = new GameRun();
        var daily = DailyTaskManager.Instance;
        for (int i = 0; i < 3; i++) EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_MuscleLevel, 0, 1);
        DailyTaskPanel.Instance.ShowUI();
        // The three level-ups were counted on the previous day, so after TestNextDay the stale
        // claim and the big reward pay nothing and the row reads 0/3.
        game.Tap("TestNextDay");
        float money = GlobalData.I_MoneyCount;
        game.Tap("每日锻炼/_mBtnClick.OnClickGetReward");
        daily.DailyTaskGetBigReward();
        Assert.Equal(money, GlobalData.I_MoneyCount);
        Assert.Equal("进度:0/3次", Progress("每日锻炼"));

        // Any instrument's level-up counts for "any instrument"; the dumbbell row only for the dumbbell.
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_Instrument, 2, 3);
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_Instrument, 0, 10);
        // The five CurrentProcess values are compared in the dictionary's enumeration order.
        Assert.Equal(new[] { 0, 10, 0, 0, 3 }, daily.dailyTaskInfoDic.Values.Select(t => t.CurrentProcess));
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_Instrument, 1, 5);
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_MuscleLevel, 0, 3);
        // CheckFinishAll stays false until the job event finishes the last task, which also lights
        // the daily red point.
        Assert.False(daily.CheckFinishAll());
        EventManager.OnUpdateDailyTaskData.BroadCastEvent(DailyTaskType.Up_JianZhi, 0, 1);
        Assert.True(daily.CheckFinishAll());
        Assert.True(GameRun.Find<Transform>("mGODailyTaskRedPoint").gameObject.activeSelf);
        DailyTaskPanel.Instance.ShowUI();
        game.Tap("DailyTaskPanel/mGOContent/mBtnReward.OnClickGetAllReward");
        // The tap and this second call together must add exactly 300, after which the label reads
        // 已领取. The next day clears IsGetTodayBigReward.
        daily.DailyTaskGetBigReward();
        Assert.Equal(money + 300, GlobalData.I_MoneyCount);
        Assert.Equal("已领取", DailyTaskPanel.Instance._Get<Text>("mTextAllRewardLabel").text);
        game.Tap("TestNextDay");
        Assert.False(daily.IsGetTodayBigReward);
    }

    [Fact]
    public void AFanLetterAppliesItsBuffWhenClaimedAndOnlyOnceEvenAfterARestart()
    {
        using var game = GameRun.Played();
        float total = GlobalData.I_AddMuscleTotalUpValue;
        game.Tap(".OnClickEmail");
        game.Tap("Mail3");
        // Claiming Mail3 raises the total by 1, marks its text as claimed, disables its button and
        // saves FirstClickemail.
        Assert.Equal(total + 1, GlobalData.I_AddMuscleTotalUpValue);
        Assert.Equal("教练的来信\n全体效率+1\n已领取", Row("Mail3", "Text").GetComponent<Text>().text);
        Assert.False(GameRun.Find<Button>("Mail3").interactable);
        Assert.Equal("FirstClickemail", PlayerPrefs.GetString("FirstClickemail"));
        game.Tap("Mail1");
        Assert.Equal(2, InstrumentManager.Instance.GetInstrumentData(1).BuffValue);
        // Invoking onClick directly, past the button, must leave the buff at 2 rather than apply
        // it again.
        GameRun.Find<Button>("Mail1").onClick.Invoke();
        Assert.Equal(2, InstrumentManager.Instance.GetInstrumentData(1).BuffValue);
        Assert.Empty(game.Exceptions);

        using var again = game.Restart();
        again.Tap(".OnClickEmail");
        // After the restart the claimed letter cannot be tapped, and a direct invoke still leaves
        // the buff at 2.
        Assert.False(Host.Tap("Mail1"));
        GameRun.Find<Button>("Mail1").onClick.Invoke();
        Assert.Equal(2, InstrumentManager.Instance.GetInstrumentData(1).BuffValue);
        Assert.EndsWith("已领取", Row("Mail1", "Text").GetComponent<Text>().text);
    }

    static void ChooseAndConfirm(GameRun game, params string[] parts)
    {
        // Taps each named Choose button, then the confirm inside mGOFirstPanel.
        foreach (string part in parts) game.Tap("Choose" + part);
        game.Tap("mGOFirstPanel/.OnClickConfirm");
    }

    [Fact]
    public void TheTutorialRunsItsStepsOnceThenIsSavedAsDone()
    {
        using var game = new GameRun();
        Assert.False(GameRun.Shown("MainUI"));
        game.Tap("mGOAnimationTutorial/.OnClickStart");
        ChooseAndConfirm(game, "RightArm", "Chest", "LeftLeg");
        var tips = new System.Collections.Generic.List<string>();
        // Runs up to 200 rounds of 0.5 each and stops once IS_SHOW_TUTORIAL is saved. Each round
        // taps the first shown of the speech, hand and confirm buttons, and records any tip on
        // screen.
        for (int i = 0; i < 200 && PlayerPrefs.GetInt("IS_SHOW_TUTORIAL") == 0; i++)
        {
            if (GameRun.Shown("mBtnLabel")) game.Tap("mBtnLabel");
            else if (GameRun.Shown("mBtnHandClick")) game.Tap("mBtnHandClick");
            else if (GameRun.Shown("mBtnConfirm.OnClickConfirm")) game.Tap("mBtnConfirm.OnClickConfirm");
            if (GameRun.Shown("mTextTip")) tips.Add(GameRun.TextOf("mTextTip"));
            game.Run(0.5f);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("IS_SHOW_TUTORIAL"));
        // Checks what the tutorial leaves behind: the tip seen partway through, the third part
        // toggled, muscle level 1, instrument 1 at level 3, auto-click time remaining, and no
        // TutorialPanel object left.
        Assert.Contains("升级哑铃 2/3", tips);
        Assert.True(MusclePlane.Instance.bodyAddItems[2].toggle.isOn);
        Assert.Equal(1, GlobalData.I_MuscleLevel);
        Assert.Equal(3, InstrumentManager.Instance.GetInstrumentData(1).Level);
        Assert.True(AutoClickPanel.Instance._residueTime > 0);
        Assert.True(GameRun.Shown("mTextBigReward"));
        Assert.True(GameRun.Shown("MainUI"));
        Assert.DoesNotContain(Host.AllObjects, g => g != null && g.name == "TutorialPanel");
        Assert.Empty(game.Exceptions);

        using var again = game.Restart();
        // Once the tutorial is saved as done, a restart skips it and shows the main UI.
        Assert.False(GameRun.Shown("mGOAnimationTutorial"));
        Assert.True(GameRun.Shown("MainUI"));
    }

    [Fact]
    public void TheTutorialWantsThreePartsAndTypesItsSpeechBeforeGoingOn()
    {
        using var game = new GameRun();
        game.Tap("mGOAnimationTutorial/.OnClickStart");
        ChooseAndConfirm(game, "RightArm", "Chest");
        // Two parts give a tip and keep the choice panel open, with no speech shown.
        Assert.Contains("至少选择三个部位锻炼", GameRun.Tips());
        Assert.True(GameRun.Shown("mGOFirstPanel"));
        Assert.False(GameRun.Shown("mGOPlayerSpeak"));

        ChooseAndConfirm(game, "LeftLeg");
        Assert.False(GameRun.Shown("mGOFirstPanel"));
        Assert.False(GameRun.Shown("mBtnLabel"));
        // The speech is typed out. Right after the confirm only the first character shows and the
        // speech button is hidden, and after 2 the full line shows.
        Assert.Equal("欢", TutorialPanel.Instance.labelItem.thisText.text);
        game.Run(2);
        Assert.Equal("欢迎来到健身房！我要练出一身肌肉！", TutorialPanel.Instance.labelItem.thisText.text);
        // Tapping the speech moves to the next step, whose tip is read after a further 0.1.
        game.Tap("mBtnLabel");
        game.Run(0.1f);
        Assert.Equal("点击打开锻炼界面", GameRun.TextOf("mGOTutorialClick/mTextTip"));
    }
}
