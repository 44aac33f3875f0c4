// Earning: part-time jobs, live stream, offline reward, piggy bank, auto-click and level-up chances,
// played through the scenes as ./start does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EarningTests
{
    /// <summary>
    /// Counts reward-video shows by their Pangle log line. Tests compare this count with how many
    /// videos a flow should have shown.
    /// </summary>
    static int Ads(GameRun game) => game.Log.Count(l => l.Contains("[Pangle] RewardVideoAd.ShowRewardVideoAd"));

    /// <summary>
    /// Restarts with the saved offline time moved back by the given minutes. For example,
    /// Away(game, 10) saves now minus 10 minutes, so the new start sees ten minutes away.
    /// </summary>
    static GameRun Away(GameRun game, double minutes) =>
        game.Restart(() => PlayerPrefs.SetString("OffLineTime", TimeTool.GetNowTime().AddMinutes(-minutes).ToString()));

    // The saved next-midnight marker lies an hour back: the start sees a new day.
    static GameRun NextDay(GameRun game) =>
        game.Restart(() => PlayerPrefs.SetString("IS_SET_FIRST_Day", TimeTool.GetNowTime().AddHours(-1).ToString()));

    // ---- 16 part-time jobs

    [Fact]
    public void JobStartsWhenTheLevelAllowsCountsDownAndPaysThroughTheStatusBar()
    {
        using var game = new GameRun();
        game.Tap("mBtnJianZhi.OnClickOpenJianZhi");
        // The delivery job unlocks at Lv.2, so tapping it only shows the find-work view and the
        // salary stays 0.
        Assert.Equal("肌肉等级\nLv.2解锁", GameRun.TextOf("送外卖/_mBtnWork.OnClickWork/_mTextState"));
        Assert.False(GameRun.Shown("送外卖/_mBtnToDayVideo.OnClickVideo"));
        game.Tap("送外卖/_mBtnWork.OnClickWork");
        Assert.True(GameRun.Shown("mBtnJianZhi.OnClickOpenJianZhi/mGOFindWork"));
        Assert.Equal("当前薪水0", GameRun.TextOf("mTextCurrentHourReward"));

        game.Tap("发传单/_mBtnWork.OnClickWork");
        Assert.Contains("开始发传单打工", GameRun.Tips());
        Assert.Equal("打工中..", GameRun.TextOf("发传单/_mBtnWork.OnClickWork/_mTextState"));
        // The flyer job pays 60 an hour. After 3.5 s its countdown from 30 minutes reads 00:29:5x,
        // and money has risen by 0.05: three 1-second ticks at 60/3600.
        Assert.Equal("当前薪水60", GameRun.TextOf("mTextCurrentHourReward"));
        Assert.Equal("打工中", GameRun.TextOf("mBtnJianZhi.OnClickOpenJianZhi/mGOInWork"));
        Assert.False(GameRun.Shown("mBtnJianZhi.OnClickOpenJianZhi/mGOFindWork"));
        float money = GlobalData.I_MoneyCount;
        game.Run(3.5f);
        Assert.StartsWith("00:29:5", GameRun.TextOf("发传单/_mGOTime/_mTextTime"));
        Assert.Equal(0.05f, GlobalData.I_MoneyCount - money, 3);

        // The daily video pays two hours at once, 2 × 60 = 120, shown as +120, and its button
        // hides after one use.
        game.Tap("发传单/_mBtnToDayVideo.OnClickVideo");
        Assert.Equal("是否观看视频立刻获得\n2小时收益", GameRun.TextOf("mTextInfo"));
        game.Tap("ConfirmPanel/mGOContent/.OnClickConfirm");
        Assert.Equal(1, Ads(game));
        Assert.Equal(0.05f + 120, GlobalData.I_MoneyCount - money, 3);
        Assert.Equal("+120", GameRun.TextOf("SuccessfulPanel/mGOContent/mTextTip"));
        Assert.False(GameRun.Shown("发传单/_mBtnToDayVideo.OnClickVideo"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void SecondJobGoesThroughAVideoAtHalfTimeAndTimeAwayPaysUpToWhatIsLeft()
    {
        using var game = new GameRun();
        // Level 2 unlocks delivery. Taking a second job while one is running first asks for a
        // video and does not start it.
        GlobalData.I_MuscleLevel = 2;
        game.Tap("mBtnJianZhi.OnClickOpenJianZhi");
        game.Tap("发传单/_mBtnWork.OnClickWork");
        game.Tap("送外卖/_mBtnWork.OnClickWork");
        Assert.Equal("是否观看视频再打一份工?", GameRun.TextOf("mTextInfo"));
        Assert.NotEqual("打工中..", GameRun.TextOf("送外卖/_mBtnWork.OnClickWork/_mTextState"));
        game.Tap("ConfirmPanel/mGOContent/.OnClickConfirm");
        Assert.Equal(1, Ads(game));
        // After the ad the second job gets 1800 s and the salary is 60 + 120 = 180.
        // money_TimeAddValue is the pay per 3-second tick: 180 × 3 / 3600 = 0.15.
        Assert.Equal(1800, PlayerPrefs.GetInt("送外卖2RemainTime"));
        Assert.Equal("当前薪水180", GameRun.TextOf("mTextCurrentHourReward"));
        Assert.Equal(0.15f, GlobalData.money_TimeAddValue, 4);

        // Five minutes left on the first job, ten away: it pays 5 of 60 an hour, the second 10 of 120 an hour.
        PlayerPrefs.SetInt("发传单1RemainTime", 300);
        float money = GlobalData.I_MoneyCount;
        using var again = Away(game, 10);
        game.Run(2.5f);
        // The tick of the time fetch comes first and takes a second off: 299 s pay 4.98, cut to whole money.
        Assert.Equal("赚了24钞票", GameRun.TextOf("SuccessfulPanel/mGOContent/mTextTip"));
        Assert.Equal(24, (int)(GlobalData.I_MoneyCount - money));  // and the status bar's 0.1 every 3 s
        // The first job ran out while away, so its counting flag is 0. The second job had 1800 s
        // and loses about 600, leaving 1190 to 1200. Only its 120 an hour remains, so 120 × 3 /
        // 3600 = 0.1.
        Assert.Equal(0, PlayerPrefs.GetInt("发传单1IsInCountTime"));
        Assert.InRange(PlayerPrefs.GetInt("送外卖2RemainTime"), 1190, 1200);
        Assert.Equal(0.1f, GlobalData.money_TimeAddValue, 4);
        Assert.True(GameRun.Shown("mGOInWork"));

        // The daily video comes back on a new day.
        game.Tap("mBtnJianZhi.OnClickOpenJianZhi");
        game.Tap("送外卖/_mBtnToDayVideo.OnClickVideo");
        game.Tap("ConfirmPanel/mGOContent/.OnClickConfirm");
        game.Tap("SuccessfulPanel/mGOContent/mBtnConfirm.OnClickConfirm");
        Assert.False(GameRun.Shown("送外卖/_mBtnToDayVideo.OnClickVideo"));
        // After the debug next-day button, reopening the job list shows the daily video button
        // again.
        game.Tap("DebugPanel/TestNextDay");
        game.Tap("mBtnJianZhi.OnClickOpenJianZhi");
        Assert.True(GameRun.Shown("送外卖/_mBtnToDayVideo.OnClickVideo"));
    }

    // ---- 17 live stream

    /// Runs a started stream to its result, confirming each gift; returns the gifts and the fans of the result.
    static (List<string> gifts, int fans) Stream(GameRun game)
    {
        // Polls in 0.2 s steps, at most 200 times (40 s), until the result text shows. Each gift
        // popup met on the way is recorded and confirmed so the stream can carry on.
        var gifts = new List<string>();
        for (int i = 0; i < 200 && !GameRun.Shown("mGOZhiBoResult/mTextResult"); i++)
        {
            game.Run(0.2f);
            if (GameRun.Shown("SuccessfulPanel/mGOContent"))
            {
                gifts.Add(GameRun.TextOf("SuccessfulPanel/mGOContent/mTextTip"));
                game.Tap("SuccessfulPanel/mGOContent/mBtnConfirm.OnClickConfirm");
            }
        }
        // The fan count is the number captured from the fans-increase phrase in the result text.
        return (gifts, int.Parse(Regex.Match(GameRun.TextOf("mGOZhiBoResult/mTextResult"), @"粉丝增加(\d+)名").Groups[1].Value));
    }

    [Fact]
    public void LiveStreamPaysMuscleShowsEachGiftAndAddsFansAndMultiplier()
    {
        using var game = new GameRun();
        // 500 muscle against the 200 target, so collecting the result leaves 300.
        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("500");
        float up = GlobalData.I_AddMuscleTotalUpValue;
        game.Tap(".OnClickZhiBo");
        Assert.Equal("200", GameRun.TextOf("mTextTarget"));
        game.Tap("mBtnShowUp.OnClickThis");
        var (gifts, fans) = Stream(game);
        Assert.InRange(gifts.Count, 1, 3);
        // Each gift names a giver and 1 to 4 of one of four items, and fans lie between 30 and 599
        // per gift.
        Assert.All(gifts, g => Assert.Matches(@"^粉丝:.+赠送了[1-4]个(蛋白粉|哑铃礼盒|跑车|火箭)$", g));
        Assert.InRange(fans, 30 * gifts.Count, 599 * gifts.Count);
        // The multiplier is fans / 100 rounded, so 245 fans give 2.45, which rounds to 2.
        float multiplier = Mathf.Round(fans * (1.0f / 100));
        Assert.Equal($"粉丝增加{fans}名\n健身效率x{multiplier}", GameRun.TextOf("mGOZhiBoResult/mTextResult"));

        game.Tap("ZhiBoPanel/mGOContent/mGOZhiBoResult/.OnClickGetNow");
        Assert.Equal("300", GlobalData.N_MuscleCount.showInfo);
        Assert.Equal(fans.ToString(), GameRun.TextOf("mTextFans"));
        Assert.Equal(up + multiplier, GlobalData.I_AddMuscleTotalUpValue);
        Assert.False(GameRun.Shown("mGOZhiBoResult"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void StreamNeedsEnoughMuscleRunsOnceADayAndDoublesFansThroughAVideo()
    {
        using var game = new GameRun();
        // 150 is below the 200 target, so starting is refused with a tip and no stream image.
        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("150");
        game.Tap(".OnClickZhiBo");
        game.Tap("mBtnShowUp.OnClickThis");
        Assert.Contains("肌肉值不足", GameRun.Tips());
        Assert.False(GameRun.Shown("mGOZhiBoImage"));

        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("1000");
        game.Tap("mBtnShowUp.OnClickThis");
        int fans = Stream(game).fans;
        // The video doubles the fans in the result text and disables its own button, so it works
        // once per result.
        game.Tap("mBtnSeeVideo.OnClickGetVideo");
        Assert.Equal(1, Ads(game));
        Assert.StartsWith($"粉丝增加{2 * fans}名", GameRun.TextOf("mGOZhiBoResult/mTextResult"));
        Assert.False(GameRun.Find<Button>("mBtnSeeVideo.OnClickGetVideo").interactable);
        game.Tap("ZhiBoPanel/mGOContent/mGOZhiBoResult/.OnClickGetNow");
        Assert.Equal((2 * fans).ToString(), GameRun.TextOf("mTextFans"));

        // A second start on the same day is refused even with enough muscle.
        game.Tap("mBtnShowUp.OnClickThis");
        Assert.Contains("今日已开播过，明日再来吧", GameRun.Tips());
        Assert.False(GameRun.Shown("mGOZhiBoImage"));

        // A new day: the cost has doubled.
        using var again = NextDay(game);
        game.Tap(".OnClickZhiBo");
        Assert.Equal("400", GameRun.TextOf("mTextTarget"));
        game.Tap("mBtnShowUp.OnClickThis");
        Assert.True(GameRun.Shown("mGOZhiBoImage"));
    }

    [Fact]
    public void WeightedPickSkipsZeroWeightsAndNeverPicksTwice()
    {
        // Zero-weight entries are never picked while a positive one remains, so asking for one
        // always yields ID 1. Asking for 5 from 3 returns each entry exactly once, zero weights
        // included. Over 4000 single draws, the counts must follow the order of the 50/30/15/5
        // weights, and the counts go into the failure message.
        var gifts = new List<RandomGift> { new RandomGift(0, 0), new RandomGift(1, 5), new RandomGift(2, 0) };
        for (int i = 0; i < 20; i++) Assert.Equal(1, RandomHelper.GetRandomList(gifts, 1)[0].ID);
        var all = RandomHelper.GetRandomList(gifts, 5);
        Assert.Equal(new[] { 0, 1, 2 }, all.Select(g => g.ID).OrderBy(x => x));
        var counts = new int[4];
        var table = new List<RandomGift> { new RandomGift(0, 50), new RandomGift(1, 30), new RandomGift(2, 15), new RandomGift(3, 5) };
        for (int i = 0; i < 4000; i++) counts[RandomHelper.GetRandomList(table, 1)[0].ID]++;
        Assert.True(counts[0] > counts[1] && counts[1] > counts[2] && counts[2] > counts[3] && counts[3] > 0, string.Join(",", counts));
    }

    // ---- 18 offline reward

    [Fact]
    public void OfflineRewardOffersTheMinutesAwayAsMuscle()
    {
        using var game = new GameRun();
        // The tutorial is marked done, because the next test shows that the offline panel stays
        // hidden while the tutorial is on.
        PlayerPrefs.SetInt("IS_SHOW_TUTORIAL", 1);
        using var again = Away(game, 30);
        string before = GlobalData.N_MuscleCount.showInfo;
        game.Run(2);
        // 30 minutes away gives +600, which is 20 muscle a minute. Taking it turns 200 into 800.
        Assert.Equal("+600肌肉值", GameRun.TextOf("OffLinePanel/mGOContent/mTextAddValue"));
        game.Tap("OffLinePanel/mGOContent/.OnClickGetNow");
        Assert.Equal("200", before);
        Assert.Equal("800", GlobalData.N_MuscleCount.showInfo);
        Assert.Contains("成功领取600肌肉值", GameRun.Tips());
        Assert.False(GameRun.Shown("OffLinePanel/mGOContent"));
    }

    [Fact]
    public void OfflineRewardNeedsMoreThanTheSetMinutesIsCappedAndDoublesThroughAVideo()
    {
        using var game = new GameRun();
        var during = Away(game, 30);
        game.Run(2);
        Assert.False(GameRun.Shown("OffLinePanel/mGOContent"));  // the tutorial is still on

        PlayerPrefs.SetInt("IS_SHOW_TUTORIAL", 1);
        // Five minutes away is not enough for the panel to appear.
        var five = Away(during, 5);
        game.Run(2);
        Assert.False(GameRun.Shown("OffLinePanel/mGOContent"));

        using var again = Away(five, 300);
        game.Run(2);
        // 300 minutes at 20 a minute would be 6000, yet the offer is 2.4a (2400, as the 4800 below
        // shows for 4.8a). At that rate the offer is capped at 120 minutes' worth.
        Assert.Equal("+2.4a肌肉值", GameRun.TextOf("OffLinePanel/mGOContent/mTextAddValue"));
        string before = GlobalData.N_MuscleCount.showInfo;
        game.Tap("OffLinePanel/mGOContent/.OnClickGetVideo");
        Assert.Equal(1, Ads(again));
        // The video pays double, 4800, on top of whatever muscle was held before.
        Assert.Equal((GameTool.GetNumberInfoByString(before) + GameTool.GetNumberInfoByString("4800")).showInfo, GlobalData.N_MuscleCount.showInfo);
        Assert.Contains("成功领取4.8a肌肉值", GameRun.Tips());
    }

    // ---- 19 piggy bank

    [Fact]
    public void PiggyBankGathersBonusMoneyAndGivesItOnceOnANewDayByEitherButton()
    {
        using var game = GameRun.Played();
        // Bonus money gathers in I_JiLeiMoneyCount: the bubble shows +30 and the panel shows the
        // 42 total. Before a new day both buttons only give the come-back-tomorrow tip, and money
        // stays 0.
        GlobalData.I_JiLeiMoneyCount += 30;
        Assert.Equal("+30", GameRun.TextOf("mGOPao/mTextCount"));
        GlobalData.I_JiLeiMoneyCount += 12;
        game.Tap(".OnClickPig");
        Assert.Equal("健身基金累计:42钞票", GameRun.TextOf("MuscleNextDayPanel/mGOContent/mTextAddValue"));
        Assert.Equal("明日登录可领取健身基金，无需看广告", GameRun.TextOf("MuscleNextDayPanel/mGOContent/mTextState"));
        game.Tap("MuscleNextDayPanel/mGOContent/.OnClickGetNow");
        Assert.Contains("明日登录可领取健身基金", GameRun.Tips());
        game.Tap("MuscleNextDayPanel/mGOContent/.OnClickGetVideo");
        Assert.Equal(0, GlobalData.I_MoneyCount);

        using var again = NextDay(game);
        // The 42 survive the restart. The wait (limit 5) lets the video ad finish loading before
        // the video button is tapped.
        Assert.Equal(42, GlobalData.I_JiLeiMoneyCount);
        game.Tap(".OnClickPig");
        Assert.Equal("请您领取健身基金", GameRun.TextOf("MuscleNextDayPanel/mGOContent/mTextState"));
        again.Until(() => again.Log.Any(l => l.Contains("视频广告加载完毕了")), 5);
        game.Tap("MuscleNextDayPanel/mGOContent/.OnClickGetVideo");
        Assert.Equal(1, Ads(again));
        // The video doubles 42 to 84 and empties the bank, and the state text returns to
        // come-back-tomorrow.
        Assert.Equal(84, GlobalData.I_MoneyCount);
        Assert.Equal("+84", GameRun.TextOf("SuccessfulPanel/mGOContent/mTextTip"));
        Assert.Equal(0, GlobalData.I_JiLeiMoneyCount);
        Assert.Equal("明日登录可领取健身基金，无需看广告", GameRun.TextOf("MuscleNextDayPanel/mGOContent/mTextState"));
        // Money added later on the same day cannot be claimed: money stays 84, so the bank pays
        // once a day.
        GlobalData.I_JiLeiMoneyCount += 20;
        game.Run(2);
        game.Tap("MuscleNextDayPanel/mGOContent/.OnClickGetNow");
        Assert.Contains("明日登录可领取健身基金", GameRun.Tips());
        Assert.Equal(84, GlobalData.I_MoneyCount);
    }

    // ---- 20 auto-click

    [Fact]
    public void AutoClickIsFreeTheFirstTimeTapsAtDoubleGainAndIsKeptOverAQuit()
    {
        using var game = new GameRun();
        // The first open logs that no ad is needed, shows none, and grants 5 minutes.
        game.Tap("mBtnClock.OnClickOpenAutoClick");
        game.Tap("mBtnOpen.OnClickOpen");
        Assert.Contains(game.Log, l => l.Contains("不用看广告"));
        Assert.Equal(0, Ads(game));
        Assert.Contains("获得5分钟自动点击", GameRun.Tips());
        var before = GlobalData.N_MuscleCount;
        // After 3.5 s the timer reads 00:04:5x and autoTimeAddValue is 2, which the total
        // multiplier text includes. Muscle must have risen by at least 30.
        game.Run(3.5f);
        Assert.StartsWith("00:04:5", GameRun.TextOf("mTextAutoTime"));
        Assert.Equal(2, GlobalData.autoTimeAddValue);
        Assert.Equal("x" + (GlobalData.I_AddMuscleTotalUpValue + 2), GameRun.TextOf("mTextAllUpMuscleValue"));
        Assert.True(GlobalData.N_MuscleCount.showNumber - before.showNumber >= 30);

        // The remaining time survives the restart, losing at most 3 seconds.
        int left = AutoClickPanel.Instance._residueTime;
        using var again = game.Restart();
        Assert.InRange(AutoClickPanel.Instance._residueTime, left - 3, left);
        before = GlobalData.N_MuscleCount;
        game.Run(1.5f);
        Assert.True(GlobalData.N_MuscleCount.showNumber > before.showNumber);
        Assert.Equal(2, GlobalData.autoTimeAddValue);
    }

    [Fact]
    public void AutoClickThenNeedsAVideoStopsAt3000SecondsAndEndsWhenTheTimeRunsOut()
    {
        using var game = new GameRun();
        PlayerPrefs.SetInt("IS_SHOW_TUTORIAL", 1);
        game.Tap("mBtnClock.OnClickOpenAutoClick");
        // With the tutorial done, each open here costs one video: ten opens, ten ads.
        for (int i = 1; i <= 10; i++)
        {
            game.Tap("mBtnOpen.OnClickOpen");
            Assert.Equal(i, Ads(game));
        }
        // Ten opens of 300 s leave just under 3000 s after a second, so the button is usable
        // again. The eleventh brings up to 3300 s, after which the button is off and a tap shows
        // no twelfth ad.
        game.Run(1.1f);
        Assert.True(GameRun.Find<Button>("mBtnOpen.OnClickOpen").interactable);
        game.Tap("mBtnOpen.OnClickOpen");
        Assert.Equal(11, Ads(game));
        game.Run(1.1f);
        Assert.InRange(AutoClickPanel.Instance._residueTime, 3000, 3299);
        Assert.False(GameRun.Find<Button>("mBtnOpen.OnClickOpen").interactable);
        Assert.False(Host.Tap("mBtnOpen.OnClickOpen"));
        Assert.Equal(11, Ads(game));

        // With 2 s left, after 4 s the timer reads 00:00 and the bonus is 0. The button is usable
        // and the clock's animation is enabled again.
        AutoClickPanel.Instance._residueTime = 2;
        game.Run(4);
        Assert.Equal("00:00", GameRun.TextOf("mTextAutoTime"));
        Assert.Equal(0, GlobalData.autoTimeAddValue);
        Assert.True(GameRun.Find<Button>("mBtnOpen.OnClickOpen").interactable);
        Assert.True(GameRun.Find<Animation>("mGOClock/mTextAutoTime").enabled);
    }

    // ---- 21 level-up chances

    [Fact]
    public void LevelUpChancesCountDownThroughTheTiersAndANewDayStartsAgain()
    {
        using var game = new GameRun();
        // The first tier adds 1 chance after 60 s. Once it pays, NowRewardIndex is 1 and the next
        // tier waits 2 to 3 minutes for 2 chances.
        game.Run(1.5f);
        Assert.Matches("^(01:00|00:59)后增加1次升级次数$", GameRun.TextOf("LevelUpTimes"));
        game.Run(61);
        Assert.Matches("^0[23]:[0-9]{2}后增加2次升级次数$", GameRun.TextOf("LevelUpTimes"));
        Assert.Equal(1, PlayerPrefs.GetInt("NowRewardIndex"));
        game.Tap("DebugPanel/TestNextDay"); // a new day while the countdown runs starts the first tier with its full wait
        game.Run(1.5f);
        Assert.Matches("^(01:00|00:59)后增加1次升级次数$", GameRun.TextOf("LevelUpTimes"));
        Assert.Equal(0, PlayerPrefs.GetInt("NowRewardIndex"));
        game.Run(61);
        // After the first tier has paid again, a restart on a new day also returns to tier 0 with
        // its full 60-second wait.
        using var again = NextDay(game);
        game.Run(1.5f);
        Assert.Matches("^(01:00|00:59)后增加1次升级次数$", GameRun.TextOf("LevelUpTimes"));
        Assert.Equal(0, PlayerPrefs.GetInt("NowRewardIndex"));
    }

    [Fact]
    public void LevelUpCountdownKeepsItsTimeOverAPauseAndTheLastTierRepeats()
    {
        using var game = new GameRun();
        game.Run(11.5f);
        // Pausing saves the seconds left: about 60 − 11.5, so 45 to 52 is allowed.
        Host.Pause(true);
        int left = PlayerPrefs.GetInt("LevelUpTimes_RemainTime");
        Assert.InRange(left, 45, 52);
        // Index 8 is saved before the restart. The restarted countdown resumes from the saved
        // seconds at a tier that gives 4 chances.
        PlayerPrefs.SetInt("NowRewardIndex", 8);
        using var again = game.Restart();
        game.Run(1.5f);
        Assert.Matches($"^00:({left}|{left - 1}|{left - 2})后增加4次升级次数$", GameRun.TextOf("LevelUpTimes"));
        // When the countdown ends the index stays 8 and the countdown starts over (00:00 or
        // 59:5x), so the last tier repeats.
        game.Run(left + 2);
        Assert.Equal(8, PlayerPrefs.GetInt("NowRewardIndex"));
        Assert.Matches("^(00:00|59:5[0-9])后增加4次升级次数$", GameRun.TextOf("LevelUpTimes"));
    }
}
