/*
 * Drives the whole game through GameRun: each test plays seconds of game time, taps UI handlers by
 * their names and checks log lines, shown texts, tips, PlayerPrefs and the game's static
 * singletons and globals. Again quits a run and starts a new one on the same saved data,
 * optionally writing PlayerPrefs in between to imitate time away or a new day. Tests that change
 * process-wide settings, such as network reachability or an environment variable, set them back
 * themselves.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Around the game: the clock and days, reward videos, analytics, settings and sounds, the speech bubble, feedback panels.
public class AroundTests
{
    // Quits, changes what was saved as time away would leave it, and starts again on the same folder.
    static GameRun Again(GameRun game, Action edit = null)
    {
        var again = game.Restart(edit);
        // Two seconds of play let the restarted game's start-up work, such as the offline check
        // and the one-time events, happen before callers assert.
        again.Run(2);
        return again;
    }


    /// <summary>
    /// Reads a countdown shaped "mm:ss": "04:35" gives 4 * 60 + 35 = 275. A shorter text throws
    /// ArgumentOutOfRangeException and non-digits throw FormatException.
    /// </summary>
    static int Seconds(string countdown) => int.Parse(countdown.Substring(0, 2)) * 60 + int.Parse(countdown.Substring(3, 2));

    [Fact]
    public void ClockTicksEachSecondAndBroadcastsMinutesAway()
    {
        using var game = new GameRun();
        game.Run(1.5f);
        Assert.DoesNotContain(game.Log, l => l.Contains("离线了")); // no saved stamp: no offline event
        // With the time source answering, the game's clock must sit within five seconds of the
        // device's.
        Assert.True(Math.Abs((TimeTool.GetNowTime() - DateTime.Now).TotalSeconds) < 5);
        int before = Seconds(GameRun.TextOf("LevelUpTimes"));
        int once = 0, added = 0;
        // On its first tick the action only counts; on its second it removes itself and registers
        // "Added", changing the action list while the clock is calling it.
        TimerCenter.Instance.AddActionToSecondUpdate("Once", () =>
        {
            if (once++ == 0) return;
            TimerCenter.Instance.DelActionForSecondUpdate("Once");
            TimerCenter.Instance.AddActionToSecondUpdate("Added", () => added++);
        });
        game.Run(2);
        // The countdown falls by exactly 2 over two seconds, so the swap made no other action skip
        // a tick.
        Assert.Equal(before - 2, Seconds(GameRun.TextOf("LevelUpTimes"))); // an action that swaps itself for another stops no other
        Assert.Equal(2, once);
        Assert.Equal(2, added);
        Assert.Empty(game.Exceptions);

        using var again = Again(game, () =>
        {
            // The tutorial flag skips the tutorial, and a stamp 30 minutes in the past makes the
            // restart report 30 minutes away, credit a "+" amount and clear the stamp.
            PlayerPrefs.SetInt("IS_SHOW_TUTORIAL", 1);
            PlayerPrefs.SetString("OffLineTime", TimeTool.GetNowTime().AddMinutes(-30).ToString());
        });
        Assert.Contains(again.Log, l => l.Contains("离线了:30分钟"));
        Assert.StartsWith("+", GameRun.TextOf("mTextAddValue"));
        Assert.Equal("", PlayerPrefs.GetString("OffLineTime"));
    }

    [Fact]
    public void WithoutTheTimeServerTheDeviceClockTicksAndWithoutNetworkNothingTicks()
    {
        using var game = GameRun.Played();
        // With the time server stopped the scene is reloaded; the loop waits up to ten seconds for
        // the error log line before checking that the clock still runs on the device's time.
        game.StopServer();
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene");
        game.Until(() => game.Log.Any(l => l.Contains("出现错误")), 10);
        game.Run(1.5f);
        Assert.True(TimerCenter.Instance.getTime);
        string before = GameRun.TextOf("LevelUpTimes");
        // While unreachable the countdown must not move over three seconds; once the network is
        // back, one second takes exactly one second off.
        Application.internetReachability = NetworkReachability.NotReachable;
        game.Run(3);
        Assert.Equal(before, GameRun.TextOf("LevelUpTimes"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        game.Run(1);
        Assert.Equal(Seconds(before) - 1, Seconds(GameRun.TextOf("LevelUpTimes")));
    }

    [Fact]
    public void PassedMidnightFiresTheDayEventsOnceThenTheHourRefreshRuns()
    {
        using var game = GameRun.Played();
        DateTime now = TimeTool.GetNowTime();
        using var nextDay = Again(game, () =>
        {
            // Storing today's start as the day mark and a first login two days back makes the
            // restart treat the day as passed: the day events run, the count of days since first
            // login becomes 2 and the mark moves on to tomorrow's start.
            PlayerPrefs.SetString("IS_SET_FIRST_Day", now.Date.ToString());
            PlayerPrefs.SetString("FirstLoginDate", now.AddDays(-2).ToString());
        });
        nextDay.Tap(".OnClickPig");
        Assert.Equal("请您领取健身基金", GameRun.TextOf("mTextState"));
        Assert.Equal(2, GlobalData.passLoginDayFromFirst);
        Assert.Equal(TimeTool.GetTomorrowBegin().ToString(), PlayerPrefs.GetString("IS_SET_FIRST_Day"));

        // The same day again: no day events; the refresh is due once its hours have passed (here none are needed).
        using var sameDay = Again(nextDay, () => PlayerPrefs.SetInt("lastNeedHour", 0));
        sameDay.Tap(".OnClickPig");
        Assert.Equal("明日登录可领取健身基金，无需看广告", GameRun.TextOf("mTextState"));
        int hour = TimeTool.GetNowTime().Hour;
        Assert.Equal(new[] { 12, 18, 24 }.First(h => hour < h) - hour, PlayerPrefs.GetInt("lastNeedHour"));
        Assert.Equal(hour, PlayerPrefs.GetInt("LastHour"));
    }

    [Fact]
    public void RewardVideoRunsThePendingRewardOnceAndLoadsTheNext()
    {
        using var game = GameRun.Played();
        // The first reward video must have loaded before the shop's button is tapped.
        game.Until(() => game.Log.Any(l => l.Contains("Android 视频广告加载完毕了")), 5);
        game.Tap(".OnClickShop");
        game.Tap(".OnClickSeeAD");
        Assert.Equal("观看广告1/5", GameRun.TextOf("mTextSeeAD"));
        Assert.Contains("观看视频次数:1/5", GameRun.Tips());
        // The pending reward is cleared once it has run, and a second load request is logged after
        // the first video.
        Assert.Null(VideoAdController.Instance.onRewardVideoComplete);
        Assert.Equal(2, game.Log.Count(l => l.Contains("AdNative.LoadRewardVideoAd")));
        game.Tap(".OnClickSeeAD");
        Assert.Equal("观看广告2/5", GameRun.TextOf("mTextSeeAD"));

        // The service does not verify the reward: no reward, a tip says so, and the next ad's reward runs once.
        Environment.SetEnvironmentVariable("PANGLE_REWARD_VERIFY", "0");
        try { game.Tap(".OnClickSeeAD"); }
        finally { Environment.SetEnvironmentVariable("PANGLE_REWARD_VERIFY", null); }
        Assert.Contains("未达到广告奖励目的", GameRun.Tips());
        Assert.Equal("观看广告2/5", GameRun.TextOf("mTextSeeAD"));
        Assert.Null(VideoAdController.Instance.onRewardVideoComplete);
        game.Tap(".OnClickSeeAD");
        Assert.Equal("观看广告3/5", GameRun.TextOf("mTextSeeAD"));
    }

    [Fact]
    public void OneTimeEventsReachTheDeviceOnceAndPagesAndPausesReachUmeng()
    {
        using var game = new GameRun();
        Assert.Single(game.Log, l => l.EndsWith("CallOnEvent(LoginGame)"));
        Assert.Contains(game.Log, l => l.EndsWith("[Umeng] Analytics.PageBegin(教程页)"));
        // Pausing and resuming must reach the analytics as pause, kill-process and resume calls.
        Host.Pause(true);
        Host.Pause(false);
        foreach (string call in new[] { "onPause()", "onKillProcess()", "onResume()" })
            Assert.Contains(game.Log, l => l.EndsWith("[Umeng] Analytics." + call));

        // Counts 5 of instrument level-ups and of muscle levels are sent once each, with their level.
        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("1000a");
        GlobalData.I_TotalUpInstrumentTimes = 4;
        game.Tap("mToggleInstrument:OnClickInstrument");
        game.Tap("_mBtnLevelUp.OnClickLevelUp");
        GlobalData.I_TotalUpInstrumentTimes = 4;
        game.Tap("_mBtnLevelUp.OnClickLevelUp");
        GlobalData.I_MuscleLevel = 4;
        // Level 4 plus this level-up gives 5, the count whose event carries Level 5; the two
        // put(Level, 5) lines are one per event.
        MuscleManager.Instance.LevelUp(true);
        Assert.Single(game.Log, l => l.EndsWith("CallOnCanShuEvent(UpInstrument, java.util.HashMap)"));
        Assert.Single(game.Log, l => l.EndsWith("CallOnCanShuEvent(UpMuscle, java.util.HashMap)"));
        Assert.Equal(2, game.Log.Count(l => l.EndsWith("java.util.HashMap).put(Level, 5)")));

        // The login event is remembered across quits: the restarted run must not send it again.
        using var again = Again(game);
        Assert.DoesNotContain(again.Log, l => l.Contains("CallOnEvent(LoginGame)"));
    }

    [Fact]
    public void SwitchesAreRememberedOverAQuitAndUISoundsReturnToThePool()
    {
        using var game = GameRun.Played();
        // Includes inactive sources, since a played sound goes back to the pool inactive.
        AudioSource[] Sounds() => AudioManager.Instance.GetComponentsInChildren<AudioSource>(true).Where(a => a.name == "Sound").ToArray();
        game.Tap(".OnClickSetting");
        game.Run(0.1f);
        var copy = Sounds().Single(a => a != AudioManager.Instance.prefab);
        Assert.False(copy.gameObject.activeSelf); // played the open sound and went back to the pool
        Assert.Equal(AudioManager.Instance.showUI, copy.clip);
        game.Tap("mBtnBG.OnClickSettingBG");
        game.Tap("mBtnMusic.OnClickSettingMusic");
        // Background music off gives the music volume 0; the music switch also mutes every pooled
        // sound.
        Assert.Equal(0, AudioManager.Instance.BGM.volume);
        Assert.All(Sounds(), a => Assert.Equal(0, a.volume));

        using var again = Again(game);
        Assert.Equal(0, AudioManager.Instance.BGM.volume);
        again.Tap(".OnClickSetting");
        Assert.All(Sounds(), a => Assert.Equal(0, a.volume));
        // After the restart the switch shows its "off" picture, read from saved settings.
        Assert.Equal(GameRun.Find<SettingPanel>("SettingPanel").hide_Sprite, GameRun.Find<Image>("mBtnBG.OnClickSettingBG").sprite);
        again.Tap("mBtnBG.OnClickSettingBG");
        again.Tap("mBtnMusic.OnClickSettingMusic");
        // Switching both back gives the music 0.5 and each sound 1.
        Assert.Equal(0.5f, AudioManager.Instance.BGM.volume);
        Assert.All(Sounds(), a => Assert.Equal(1, a.volume));
    }

    [Fact]
    public void SpeechBubbleFadesARandomPhraseInAndOutEveryElevenSeconds()
    {
        using var game = GameRun.Played();
        var phrases = PlayerSpeakWordDBModel.Instance.GetList().Select(e => e.name).ToList();
        var bubble = GameRun.Find<CanvasGroup>("_mGOSpeak");
        // Waits for the first phrase, then each of six rounds checks the cycle: fully visible half
        // a second after fading in, invisible after six seconds and still invisible at ten and a
        // half.
        game.Until(() => GameRun.TextOf("_mTextSpeak") != "", 10);
        var said = new System.Collections.Generic.HashSet<string>();
        float last = 0;
        for (int i = 0; i < 6; i++)
        {
            game.Until(() => bubble.alpha > 0, 10); // the next phrase fades in
            // Consecutive fade-ins must come 10.8 to 11.3 seconds apart.
            if (i > 0) Assert.InRange(Time.time - last, 10.8f, 11.3f);
            last = Time.time;
            said.Add(GameRun.TextOf("_mTextSpeak"));
            game.Run(0.5f);
            Assert.Equal(1, bubble.alpha, 3);
            game.Run(5.5f);
            Assert.Equal(0, bubble.alpha, 3);
            game.Run(4.5f);
            Assert.Equal(0, bubble.alpha, 3);
        }
        // Every phrase shown comes from the table, and six rounds must show more than one distinct
        // phrase.
        Assert.Subset(phrases.ToHashSet(), said);
        Assert.True(said.Count > 1);
    }

    [Fact]
    public void TipsSuccessAndConfirmPanelsAndTheEffectsShowAndGoBack()
    {
        using var game = GameRun.Played();
        game.Tap(".OnClickAddHealth");
        TipPanel.Instance.ShowUITip("-5", TipType.MuscleValueChangeTip);
        game.Tap(".OnClickResertBodySize");
        Assert.Equal("是否花费200钞票重置身材吗？\n会返回一定数量肌肉值", GameRun.TextOf("mTextInfo"));
        game.Tap(".OnClickConfirm");
        // Ordinal order puts "+" (0x2B) before "-" (0x2D) and both before the CJK text, so the
        // three tips compare in a fixed order.
        Assert.Equal(new[] { "+1", "-5", "钞票不足，兼职可赚取钞票" }, GameRun.Tips().OrderBy(t => t, StringComparer.Ordinal));
        game.Run(0.5f);
        // Half a second in, each active tip with a CanvasGroup has begun to fade; by 1.6 seconds
        // no tip is left.
        Assert.All(Host.AllObjects.Where(g => g.activeInHierarchy && g.GetComponent<TipItem>() != null && g.GetComponent<CanvasGroup>() != null),
            g => Assert.True(g.GetComponent<CanvasGroup>().alpha < 1));
        game.Run(1.1f);
        Assert.Empty(GameRun.Tips());

        // Five videos in the shop pay the first reward on the success panel; confirming flies the coins to the counter.
        game.Tap(".OnClickShop");
        for (int i = 0; i < 5; i++) game.Tap(".OnClickSeeAD");
        Assert.Equal("获得钞票", GameRun.TextOf("mTextName"));
        Assert.Equal("+200", GameRun.TextOf("mTextTip"));
        game.Tap("mBtnConfirm.OnClickConfirm");
        // Confirming the +200 reward spawns 30 flying coin icons, which all finish within 1.5
        // seconds.
        Assert.Equal(30, Host.AllObjects.Count(g => g.activeInHierarchy && g.name.StartsWith("Icon0")));
        game.Run(1.5f);
        Assert.Equal(0, Host.AllObjects.Count(g => g.activeInHierarchy && g.name.StartsWith("Icon0")));
        // The panel shown with a tip only must not repeat the coin flight on confirm.
        SuccessfulPanel.Instance.ShowUI("+1"); // shown again with a tip alone: confirming does not fly the coins again
        game.Tap("mBtnConfirm.OnClickConfirm");
        Assert.Equal(0, Host.AllObjects.Count(g => g.activeInHierarchy && g.name.StartsWith("Icon0")));

        // The ad icon switches its pictures every three seconds.
        var icon = GameRun.Find<Image>("Icon");
        var first = icon.sprite;
        // Four seconds cover at least one three-second picture switch of the ad icon.
        game.Run(4);
        Assert.NotEqual(first, icon.sprite);
        Assert.Empty(game.Exceptions);
    }
}
