// Growing muscle: tapping the body (RolePanel, TipPanel) and passive growth with the status bar (StatePanel).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MuscleTests
{
    /// <summary>
    /// Fill of RolePanel's tap meter; each counted tap adds 1/150.
    /// </summary>
    static float Meter => RolePanel.Instance._Get<Image>("mImgFill").fillAmount;

    /// <summary>
    /// The player's muscle total as a plain number.
    /// </summary>
    static double Muscle => GlobalData.N_MuscleCount.showNumber;

    [Fact]
    public void TapAddsMuscleFloatsATipAndFillsTheMeter()
    {
        using var game = new GameRun();
        double start = Muscle;
        game.Tap(".OnClickAddHealth");
        Assert.Equal(start + 1, Muscle);
        Assert.Equal((start + 1).ToString(), GameRun.TextOf("mTextMuscleValue"));
        Assert.Contains("+1", GameRun.Tips());
        // A fresh game starts with an empty meter, so one tap fills exactly 1/150.
        Assert.Equal(1f / 150, Meter, 5);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void TapsUnderATenthOfASecondApartAreIgnoredAndTheMeterIsKeptOverAQuit()
    {
        using var game = new GameRun();
        double start = Muscle;
        game.Tap(".OnClickAddHealth");
        // Tap runs only a 0.02 s frame, so this second tap falls inside the 0.1 s window and does
        // not count. After Run(0.1f), taps count again.
        game.Tap(".OnClickAddHealth");
        Assert.Equal(start + 1, Muscle);
        game.Run(0.1f);
        game.Tap(".OnClickAddHealth");
        Assert.Equal(start + 2, Muscle);
        using var again = game.Restart();
        // The meter reading 2/150 after restart shows that the counted taps are saved on quit and
        // read on start.
        Assert.Equal(2f / 150, Meter, 5);
    }

    [Fact]
    public void TheHundredFiftiethTapStartsABurstThatPaysMoreUntilItEnds()
    {
        using var game = new GameRun();
        var track = PlayerSpineConfig.Instance.mSkeletonGraphic.AnimationState;
        // Each tap is followed by 0.1 s of frames, so none is ignored. The 150th tap fills the
        // meter and switches the character to HardAction at speed 1.2.
        for (int i = 0; i < 150; i++)
        {
            game.Tap(".OnClickAddHealth");
            game.Run(0.1f);
        }
        Assert.Equal("HardAction", track.GetCurrent(0).AnimationName);
        Assert.Equal(1.2f, track.TimeScale);
        double start = Muscle;
        game.Tap(".OnClickAddHealth");
        // During the burst a tap pays 1.3 instead of 1, and the click state value goes back to 0.
        Assert.Equal(start + 1.3, Muscle, 5);
        Assert.Contains("+1.3", GameRun.Tips());
        Assert.Equal(0, GlobalData.I_CurrentClickMuscleStateValue);
        // Five seconds in, the animation speed is 1.7, the big effect shows and the meter sits
        // near half. By ten seconds the burst is over: SmallAction, the effect is hidden, a tap
        // pays 1 and the meter restarts at 1/150.
        game.Run(5);
        Assert.Equal(1.7f, track.TimeScale);
        Assert.True(GameRun.Find<Image>("mGOBigEffect").gameObject.activeSelf);
        Assert.InRange(Meter, 0.4f, 0.6f);
        game.Run(5);
        Assert.Equal("SmallAction", track.GetCurrent(0).AnimationName);
        Assert.False(GameRun.Find<Image>("mGOBigEffect").gameObject.activeSelf);
        start = Muscle;
        game.Tap(".OnClickAddHealth");
        Assert.Equal(start + 1, Muscle, 5);
        Assert.Equal(1f / 150, Meter, 5);
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void InstrumentMuscleComesEveryThreeSecondsTimesTheMultiplierAndWorkPaysMoney()
    {
        using var game = new GameRun();
        // Levelling the 哑铃 row from the instrument list starts a passive gain of 1.
        game.Tap("mToggleInstrument:OnClickInstrument");
        game.Tap("哑铃/_mBtnLevelUp.OnClickLevelUp");
        Assert.Equal("1", GameRun.TextOf("mTextAddMuscleValue"));
        var bar = StatePanel.Instance._Get<Image>("mImgFill");
        double start = Muscle;
        // Gain arrives on a 3 s cycle. The bar is about half full at 1.5 s, nothing has been added
        // at 2.9 s, and +1 lands at 3.0 s.
        game.Run(1.5f);
        Assert.InRange(bar.fillAmount, 0.45f, 0.6f);
        game.Run(1.4f);
        Assert.Equal(start, Muscle);
        game.Run(0.1f);
        Assert.Equal(start + 1, Muscle);
        Assert.Equal((start + 1).ToString(), GameRun.TextOf("mTextMuscleValue"));

        // The multiplier updates both labels at once. The next cycle then adds 1 × 2 = 2 muscle
        // (start + 3 in total) and pays money_TimeAddValue, 5.
        GlobalData.I_AddMuscleTotalUpValue = 2;
        Assert.Equal("x2", GameRun.TextOf("mTextAllUpMuscleValue"));
        Assert.Equal("2", GameRun.TextOf("mTextAddMuscleValue"));
        GlobalData.money_TimeAddValue = 5;
        game.Run(3.1f);
        Assert.Equal(start + 3, Muscle);
        Assert.Equal(5, GlobalData.I_MoneyCount);
        Assert.Equal("5", GameRun.TextOf("mTextMoney"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void HideLowMovesTheBarsAndTheCharacterAndIgnoresTapsWhileMoving()
    {
        using var game = new GameRun();
        var state = StatePanel.Instance;
        var content = state._Get<GameObject>("mGOContent").transform;
        var role = RolePanel.Instance.playerRole.transform;
        game.Run(2.5f); // a first start hides them after 2 s for the tutorial
        Assert.False(state.isShow);
        // Hidden state: bar content at y -600, character at y -150 and scaled 1.55.
        Assert.Equal(new Vector3(0, -600, 0), content.localPosition);
        Assert.Equal(new Vector3(0, -150, 0), role.localPosition);
        Assert.Equal(1.55f, role.localScale.x, 4);

        game.Tap("mBtnClickHide.OnClickHideLow");
        // While the move runs, the hide button refuses taps. After 0.6 s the move is done: bars
        // and character are back at the origin at scale 1, background included.
        Assert.False(Host.Tap("mBtnClickHide.OnClickHideLow"));
        game.Run(0.6f);
        Assert.True(state.isShow);
        Assert.Equal(Vector3.zero, content.localPosition);
        Assert.Equal(Vector3.zero, role.localPosition);
        Assert.Equal(1f, role.localScale.x, 4);
        Assert.Equal(1f, RolePanel.Instance._Get<GameObject>("mGOBG").transform.localScale.x, 4);

        // Hiding again moves the bars back to -600 and scales the background to 1.55 over the same
        // 0.6 s.
        game.Tap("mBtnClickHide.OnClickHideLow");
        game.Run(0.6f);
        Assert.False(state.isShow);
        Assert.Equal(new Vector3(0, -600, 0), content.localPosition);
        Assert.Equal(1.55f, RolePanel.Instance._Get<GameObject>("mGOBG").transform.localScale.x, 4);
    }
}
