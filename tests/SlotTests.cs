/*
 * Each test seeds Random before entering the stage so that the spin gives a known reel outcome. It
 * then drives spins with commands and checks credits, slot state, experience, the saved file and
 * the order of log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlotTests : GameTest
{
    /// <summary>
    /// Seeds named for the outcome each one gives. They are set before EnterStage, so any random
    /// draw added to startup changes what they produce.
    /// </summary>
    const int Win = 1, Scatters = 5, FiveOfKind = 35, Nothing = 3;

    static void EnterStage(int seed)
    {
        UnityEngine.Random.InitState(seed);
        EnterStage();
    }

    static int Credits { get { return SlotCallback.Instance.GetCredits().totalCredits(); } }

    /// <summary>
    /// Scans every host object by name. SpinEffect's check needs this because the effect it looks
    /// for is inactive.
    /// </summary>
    static GameObject Any(string name) { return Host.Objects.First(go => go.name == name); }

    [Fact]
    public void SpinTakesTheBetPaysTheWinAndCountsExp()
    {
        EnterStage(Win);

        Play("tap SpinBox(Button)", "wait 1");
        // The bet of 6 is taken and saved when the spin starts, so 5000 becomes 4994 before any
        // win.
        Assert.Equal(4994, Credits);
        Assert.Equal(4994, Save.TotalCredits);
        Play("wait 1.5");
        Assert.Equal(SlotState.playingwins, SlotCallback.Instance.GetSlotState());
        Assert.Equal("10", Text("label_win"));
        // The win of 10 is paid while wins are playing, which brings 4994 to 5004.
        Assert.Equal(5004, Credits);
        Play("wait 2");

        Assert.Equal(SlotState.ready, SlotCallback.Instance.GetSlotState());
        Assert.Equal(10, Save.CurExp);
        Assert.Contains("<total_credits>5004</total_credits>", SavedFile());
        string played = log.ToString();
        // The character walks during the spin and goes idle only after that, and a win plays
        // Attack02.
        Assert.True(played.IndexOf("dog(Clone) plays Walk") < played.IndexOf("plays Idle", played.IndexOf("plays Walk")));
        Assert.Contains("dog(Clone) plays Attack02", played);
    }

    [Theory]
    [InlineData(Nothing, false)]
    [InlineData(Nothing, true)]
    [InlineData(Scatters, false)]
    public void HoldingSpinTurnsOnAutoSpin(int seed, bool levelUp)
    {
        Save.Level = 2;
        // In the level-up case the player is one point short, so the first spin's experience moves
        // level 2 to 3.
        Save.CurExp = levelUp ? norrivel.LevelTable.GetNextExp() - 1 : 0;
        EnterStage(seed);

        // Holding the button for more than a second turns on auto spin, which then keeps spinning
        // for the whole minute.
        Play("press SpinBox(Button)", "wait 1.1", "release SpinBox(Button)");
        Assert.True(GlobalUserDefine.s_IsAutoSpin);
        Assert.Equal("AUTO", Text("label_spin"));
        Play("wait 60");

        Assert.True(Save.Debug_TotalTryNormalSpin >= 3);
        Assert.Equal(levelUp ? 3 : 2, Save.Level);
    }

    [Fact]
    public void TooFewCreditsOpenTheShopAndStopAutoSpin()
    {
        Save.TotalCredits = 5;
        EnterStage(Nothing);

        Play("press SpinBox(Button)", "wait 1.1", "release SpinBox(Button)");

        // A balance of 5 cannot cover the bet of 6, so the shop opens, auto spin stops and nothing
        // is taken.
        Assert.True(Shown("ShopRoot"));
        Assert.False(GlobalUserDefine.s_IsAutoSpin);
        Assert.Equal(5, Credits);
    }

    [Fact]
    public void ThreeScattersGiveTenFreeSpinsWithoutBet()
    {
        EnterStage(Scatters);
        EventScattetCtrl.Instance.fxFreeSpinSlider[0] = null;

        Play("tap SpinBox(Button)", "wait 3");
        Assert.Equal(GlobalUserDefine.GameMode.FreeSpin, GlobalUserDefine.s_GameMode);
        // Only the paid spin costs credits; the counter then shows 9 free spins left.
        Assert.Equal(4994, Credits);
        Assert.Equal("9", Text("label_spin"));
        Assert.Equal("FREE SPINS", Text("label_spin_help"));

        WaitUntil(() => GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin_End, 100);
        int won = GlobalUserDefine.FreeSpinWon;
        Assert.Equal(4994 + won, Credits);
        // One paid spin plus ten free spins makes 11, and every free-spin win is added to 4994.
        Assert.Equal(11, Save.Debug_TotalTryNormalSpin + Save.Debug_TotalTryFreeSpin);
        Play("wait 2.7");
        Assert.Equal(won.ToString(), Text("label_megaNumber"));

        Assert.Equal(GlobalUserDefine.GameMode.Normal, GlobalUserDefine.s_GameMode);
        // After the bonus the mode is normal again, the count is -1 and the normal skin is back.
        Assert.Equal(-1, GlobalUserDefine.FreeSpinCount);
        Assert.True(Shown("SkinNormal"));
        Assert.False(Shown("goSkin"));

        EventUICameraCtrl.Instance.OnShakeCameraY(0.5f);
        EventUICameraCtrl.Instance.Stop();
        // After the camera is stopped, a further second must add no SnapSpin sounds.
        int snaps = log.ToString().Split("play SnapSpin").Length;
        Play("wait 1");
        Assert.Equal(snaps, log.ToString().Split("play SnapSpin").Length);
    }

    [Fact]
    public void FiveOfAKindIsAMegaWin()
    {
        EnterStage(FiveOfKind);

        Play("tap SpinBox(Button)", "wait 3");

        Assert.True(Shown("Text(FiveOfKind)"));
        Assert.True(Shown("Text(MegaWin)"));
        Assert.True(Shown("goBlackPanelWin"));
        Play("wait 2.5");
        // After the mega win the counter stops at 200 and the mega text is hidden.
        Assert.Equal("200", Text("label_megaNumber"));
        Assert.False(Shown("Text(MegaWin)"));

        EventMegaNumberCtrl.Instance.StartMegaNumber(300);
        Play("wait 3");
        // Restarting the counter while it runs still brings the label back to unit scale, and
        // leaving the stage stops the coin effect after its last start.
        EventMegaNumberCtrl.Instance.StartMegaNumber(400);
        Play("wait 0.5");
        Assert.Equal(Vector3.one, Host.Find("label_megaNumber").transform.localScale);
        Play("tap goBack(Button)");
        string played = log.ToString();
        Assert.True(played.LastIndexOf("stop EventMegaCoin1") > played.LastIndexOf("play EventMegaCoin1"));
    }

    [Theory]
    [InlineData(3, Nothing, "A new machine is open!")]
    [InlineData(59, Nothing, null)]
    [InlineData(5, Scatters, "Do you like the game? Please rate it!")]
    public void ExpReachingTheNextLevelLevelsUp(int level, int seed, string message)
    {
        Save.Level = level;
        Save.CurExp = norrivel.LevelTable.GetNextExp() - 1;
        EnterStage(seed);

        Play("tap SpinBox(Button)");
        // Once spin input is disabled the second tap is ignored, so only one normal spin is
        // counted.
        WaitUntil(() => GlobalUserDefine.s_DisableSpinInput, 100);
        Play("tap SpinBox(Button)", "wait 5");

        string played = log.ToString();
        Assert.True(played.IndexOf("LevelUp_Start") < played.IndexOf("LevelUp_End"));
        Assert.Contains("EventType.LevelUp_Stop " + (level + 1), played);
        Assert.Contains("<level>" + (level + 1) + "</level>", SavedFile());
        Assert.Equal(1, Save.Debug_TotalTryNormalSpin);
        // When there is no expected message, the level-up must open the end screen instead.
        if (message != null) Assert.Equal(message, Text("label_message"));
        else Assert.NotNull(Host.Find("UIStageEnd"));
    }

    [Fact]
    public void TouchedSymbolPaysTwoCreditsOnce()
    {
        EnterStage(Nothing);
        Play("tap SpinBox(Button)", "wait 3");
        int before = Credits;

        // Touching the crown pays 2 credits only the first time.
        Play("touch Symbol(Crown)(Clone)", "touch Symbol(Crown)(Clone)");

        Assert.Equal(before + 2, Credits);
    }

    [Fact]
    public void ExpEffectFliesToTheLevelPanelAndShakesIt()
    {
        EnterStage(Nothing);
        GameObject panel = Host.Find("LevelBox(Button)");

        Play("tap SpinBox(Button)", "wait 1");
        GameObject effect = Any("FxExp(Clone)");
        // One second in, the experience effect exists but is inactive and placed at the level
        // panel.
        Assert.False(effect.activeSelf);
        Assert.Equal(panel.transform.position, effect.transform.position);
        Play("wait 0.5");

        // Half a second later the effect has been destroyed, and the panel is shaking with a scale
        // other than one until it settles back.
        Assert.True(effect == null);
        Assert.NotEqual(Vector3.one, panel.transform.localScale);
        Assert.Contains("[Audio] play GetExp", log.ToString());
        Play("wait 0.5");
        Assert.Equal(Vector3.one, panel.transform.localScale);
    }
}
