/*
 * Plays the debug panel, the ad test scene and the example scenes end to end through the GameRun
 * harness. Each test starts a run, taps named controls, presses keys or advances time, then checks
 * on-screen texts, singleton state, PlayerPrefs, the captured log and the pool registry. Taps
 * within a test build on each other: each one changes shared static game state that later
 * assertions read. Every run, and every restarted run, is held in a using declaration so it is
 * disposed when the test ends.
 */
using System.IO;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DebugTests
{
    /// <summary>
    /// Name of the animation on track 0 of the player's skeleton graphic. The tests read it after a
    /// tap to see which pose or action a debug button switched to.
    /// </summary>
    static string Anim() => PlayerSpineConfig.Instance.mSkeletonGraphic.AnimationState.GetCurrent(0).AnimationName;

    [Fact]
    public void DebugPanelAddsMoneyAndMuscleSwitchesAnimationsAndGoesToTheNextDay()
    {
        using var game = GameRun.Played();
        // Money is read before the taps so the check is relative to the starting balance. Two taps
        // add 2000 in total, so 1000 each.
        float money = GlobalData.I_MoneyCount;
        game.Tap("TestAddMoney");
        game.Tap("TestAddMoney");
        Assert.Equal((money + 2000).ToString(), GameRun.TextOf("mTextMoney"));
        NumberInfo muscle = GlobalData.N_MuscleCount;
        game.Tap("TestAddMuscle");
        // Muscle is a NumberInfo, so the expected value is built with the same NumberInfo addition
        // and its showInfo text is compared.
        Assert.Equal((muscle + GameTool.GetNumberInfoByString("10000")).showInfo, GameRun.TextOf("mTextMuscleValue"));

        // The auto-click toggle is tapped twice so the label is seen to switch and then switch
        // back.
        game.Tap("TestOpenAuto");
        Assert.Equal("关闭自动点击", GameRun.TextOf("Label"));
        game.Tap("TestOpenAuto");
        Assert.Equal("打开自动点击", GameRun.TextOf("Label"));

        game.Tap("TestSwitchBig");
        // The tuple checks in one assertion that the big form plays the hard action at time scale
        // 2.
        Assert.Equal(("HardAction", 2f), (Anim(), PlayerSpineConfig.Instance.mSkeletonGraphic.AnimationState.TimeScale));
        game.Tap("TestSwitchAnimation");
        Assert.Equal("pose3", Anim());
        game.Tap("TestSwitchAnimation");
        Assert.Equal("pose2", Anim());
        game.Tap(".OnClickChangeToLittle");
        Assert.Equal("SmallAction", Anim());
        game.Tap(".OnClickChangeToBig");
        Assert.Equal("HardAction", Anim());
        game.Tap("TestSwitchNormal");
        Assert.Equal("SmallAction", Anim());

        // Opening the piggy bank before and after the next-day button shows that the day reset
        // makes the bank claimable.
        game.Tap(".OnClickPig");
        Assert.Equal("明日登录可领取健身基金，无需看广告", GameRun.TextOf("mTextState"));
        game.Tap("TestNextDay");
        Assert.Contains(Host.AllObjects, g => g.GetComponent<Text>()?.text == "重置今天为第二天成功");
        game.Tap(".OnClickPig");
        Assert.Equal("请您领取健身基金", GameRun.TextOf("mTextState"));

        game.Tap("TestVibrate");
        Assert.Contains("Log: Handheld.Vibrate", game.Log);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void AdsOffGrantsVideoRewardsWithoutAnAd()
    {
        using var game = GameRun.Played();
        // With ads off, TestState is saved as 1. Opening auto-click then grants 300 seconds
        // without any reward-video call in the log.
        game.Tap("TestNotAD");
        Assert.Equal(1, PlayerPrefs.GetInt("TestState"));
        Assert.Contains(Host.AllObjects, g => g.GetComponent<Text>()?.text == "已关闭所有广告");
        game.Tap("mBtnClock.OnClickOpenAutoClick");
        game.Tap("mBtnOpen.OnClickOpen");
        Assert.Equal(300, AutoClickPanel.Instance._residueTime);
        Assert.DoesNotContain(game.Log, l => l.Contains("ShowRewardVideoAd"));

        // The reward, given at once, is not left pending for the next ad (here the ad test scene's, after the panel is gone).
        game.Tap(".OnClickPlayAD");
        // Loading and then waiting 0.1 s before showing gives an ad that is ready to show. The
        // absence of a TipPanel is how the test sees that no earlier reward was paid out here.
        game.Tap(".LoadExpressRewardAd");
        game.Run(0.1f);
        game.Tap(".ShowExpressRewardAd");
        Assert.DoesNotContain(Host.AllObjects, g => g.name == "TipPanel");
        Assert.Contains("Log: 一开始加载一个广告", game.Log);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void KeyPScalesAFadingCopyOfTheCharacterAndShowsTheVirtualBody()
    {
        using var game = GameRun.Played();
        var scale = GameRun.Find<TestScale>("TestScale").transform;
        // P puts a clone of the skeleton under TestScale and sets the virtual body's x scale to
        // 0.6 (compared to 3 decimals). By 0.6 s the clone is gone and the player's alpha is still
        // 1, and by 0.9 s the virtual body's scale is back to 0.
        Host.PressKey(KeyCode.P);
        game.Run(0.1f);
        Transform copy = scale.GetChild(0);
        Assert.Equal("Skeleton(Clone)", copy.name);
        Assert.Equal(0.6f, VirtualSpineConfig.Instance.mSkeletonAnimation.transform.localScale.x, 3);
        game.Run(0.5f);
        Assert.Equal(0, scale.childCount);
        Assert.Equal(1f, PlayerSpineConfig.Instance.mSkeletonGraphic.Skeleton.A);
        game.Run(0.3f);
        Assert.Equal(0f, VirtualSpineConfig.Instance.mSkeletonAnimation.transform.localScale.x);
    }

    [Fact]
    public void DeleteAllClearsSavedProgressAndQuits()
    {
        using var game = GameRun.Played();
        // Money is added first, so the zero after the restart shows that saved progress was
        // cleared.
        game.Tap("TestAddMoney");
        game.Tap(".OnClickDeleteAll");
        Assert.True(Host.QuitRequested);
        // The restarted run loads only what was saved, so zero money and the tutorial flag being
        // on again show that the delete took effect.
        using var again = game.Restart();
        Assert.Equal(0, GlobalData.I_MoneyCount);
        Assert.True(GlobalData.CanShowTuTorial);
    }

    [Fact]
    public void AdTestSceneShowsAdsAndGoesBackToTheGame()
    {
        using var game = GameRun.Played();
        // The ad controller is kept so the test can later check that the same instance is still in
        // use after the scene round trip.
        var ads = VideoAdController.Instance;
        game.Tap("TestAddMoney");
        game.Tap(".OnClickAddHealth");
        // Money and muscle texts are captured before leaving so that they can be compared after
        // coming back.
        string[] before = { GameRun.TextOf("mTextMoney"), GameRun.TextOf("mTextMuscleValue") };
        game.Tap(".OnClickPlayAD");
        Assert.Equal("ADExample", SceneManager.GetActiveScene().name);
        // Showing at once logs that the ad is not loaded yet, while showing after 0.1 s passes the
        // reward-video check. A second load after the first has finished logs that the ad is
        // already loaded.
        game.Tap(".ShowExpressRewardAd");
        Assert.Contains(game.Log, l => l.Contains("广告还没有加载好"));
        game.Run(0.1f);
        game.Tap(".ShowExpressRewardAd");
        Assert.Contains(game.Log, l => l.Contains("满足奖励视频条件"));
        game.Tap(".LoadExpressRewardAd");
        game.Run(0.1f);
        game.Tap(".LoadExpressRewardAd");
        Assert.Contains(game.Log, l => l.Contains("Log: 广告已经加载"));

        game.Tap(".OnClickLoadBack");
        // Waits for the timer centre's getTime flag, with 10 as the limit, before checking which
        // scene is active.
        game.Until(() => TimerCenter.Instance.getTime, 10);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.Same(ads, VideoAdController.Instance);
        Assert.Equal(before, new[] { GameRun.TextOf("mTextMoney"), GameRun.TextOf("mTextMuscleValue") });
        NumberInfo muscle = GlobalData.N_MuscleCount;
        game.Tap(".OnClickAddHealth");
        // After the return, add-health still adds the click muscle amount, so the game scene's
        // handlers work again.
        Assert.Equal((muscle + GlobalData.N_ClickAddMuscle).showInfo, GameRun.TextOf("mTextMuscleValue"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void ExamplesSpawnFromThePoolsAndCopyTheTexture()
    {
        using var game = new GameRun("Examples");
        // After 2.5 s the pool callbacks have logged creation, spawn and despawn for Particle001,
        // and the Audio pool holds at least two children.
        game.Run(2.5f);
        Assert.Contains("Log: OnCreatedDelegateExample RunMe ran for pool Particles", game.Log);
        Assert.Contains("Log: OnSpawnedExample | OnSpawned running for 'Particle001' in pool 'Particles'.", game.Log);
        Assert.Contains("Log: OnSpawnedExample | OnDespawned unning for 'Particle001' in pool 'Particles'.", game.Log);
        Assert.True(PoolManager.Pools["Audio"].transform.childCount >= 2);

        var copy = GameRun.Find<TestCopy>("TestCopy");
        // A green pixel written into the source before A is pressed must appear at the same
        // coordinates in the destination, which the raw image then displays.
        copy.source.SetPixel(73, 61, Color.green);
        Host.PressKey(KeyCode.A);
        game.Run(0.1f);
        Assert.Same(copy.destination, copy.rawImage.texture);
        Assert.Equal(Color.green, copy.destination.GetPixel(73, 61));

        // The Push button's scene load fails, as the log shows, so the active scene stays
        // Examples.
        Host.PressGUI("Push");
        game.Run(0.1f);
        Assert.Contains(game.Log, l => l.Contains("Scene 'PushDemo' couldn't be loaded"));
        Assert.Equal("Examples", SceneManager.GetActiveScene().name);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void AudioExampleEndsItsMusicByDespawnAndByStop()
    {
        using var game = new GameRun("Examples");
        // The music is active at 1.6 s, inactive at 2.6 s, active again at 3.6 s with only one
        // Music0 object present, and inactive at 5.6 s.
        game.Run(0.1f);
        Transform music = GameRun.Find<Transform>("Music001");
        game.Run(1.5f);
        Assert.True(music.gameObject.activeSelf);
        game.Run(1);
        Assert.False(music.gameObject.activeSelf);
        game.Run(1);
        Assert.True(music.gameObject.activeSelf);
        Assert.Equal(1, Host.AllObjects.Count(g => g.name.StartsWith("Music0")));
        game.Run(2);
        Assert.False(music.gameObject.activeSelf);
    }

    [Fact]
    public void DeleteAndCreateInSameFrameRebuildsItsPoolThenDestroysThemAll()
    {
        using var game = new GameRun("Examples");
        // The Shapes pool taken at 0.1 s compares equal to null 2 s later, while the registry
        // already holds a new Shapes pool. Two seconds after that the Particles entry is gone, so
        // the indexer throws KeyNotFoundException, and Shapes is still registered.
        game.Tap("RunDeleteAndCreateInSameFrame");
        game.Run(0.1f);
        SpawnPool first = PoolManager.Pools["Shapes"];
        game.Run(2);
        Assert.True(first == null);
        Assert.NotNull(PoolManager.Pools["Shapes"]);
        game.Run(2);
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => PoolManager.Pools["Particles"]);
        game.Run(0.2f);
        Assert.NotNull(PoolManager.Pools["Shapes"]);
    }
}
