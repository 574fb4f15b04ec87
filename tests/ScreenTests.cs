/*
 * Drives the game through Program.Start and typed commands, then checks labels, which objects are
 * shown, the saved file, and log lines that stand for ads, audio and animations.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    /// <summary>
    /// Level 1 opens only the first character and level 4 opens two of them; the loop expects
    /// collider n to be enabled exactly when n is at most open.
    /// </summary>
    [Theory]
    [InlineData(1, 1)]
    [InlineData(4, 2)]
    public void StartShowsTheIntroWithNoAdAndTheCharactersOpenToTheLevel(int level, int open)
    {
        Save.Level = level;
        Program.Start();

        // The first start shows no interstitial; only going back and the back key do.
        Assert.DoesNotContain("interstitial", log.ToString());
        Assert.Equal("5,000", Text("label_credits"));
        // At start the chest is ready, so the collect panel is shown and the timer is hidden.
        Assert.True(Shown("CollectPanel"));
        Assert.False(Shown("TimerPanel"));
        for (int n = 1; n <= 5; ++n)
            Assert.Equal(n <= open, Host.Find("Button(Char0" + n + ")").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void ReadyChestPaysTheBonusOnceAndCountsDown()
    {
        Program.Start();

        // The second tap finds the chest already collected, so 5000 becomes 6000 only once. One
        // second later the countdown reads 01:59:5x, and checking the prefix leaves room for frame
        // timing.
        Play("tap chest_large", "tap chest_large", "wait 1");

        Assert.Equal(6000, Save.TotalCredits);
        Assert.Contains("<total_credits>6000</total_credits>", SavedFile());
        Assert.Equal("6,000", Text("label_credits"));
        Assert.False(Shown("CollectPanel"));
        Assert.StartsWith("01:59:5", Text("label_collectionTime"));
    }

    [Fact]
    public void LockedCharacterIgnoresTheTap()
    {
        Program.Start();

        Play("tap Button(Char03)");

        // Char03 is still locked at level 1, so the selection stays at index 0.
        Assert.Equal(0, Save.SelectCharacter);
    }

    [Fact]
    public void ChosenCharacterIsSavedAndPlaysItsStage()
    {
        // This level opens the third character, which is saved as selectCharacter 2 because
        // indexes start at zero. Its stage swaps ani_knight to the turtle clone.
        Save.Level = GlobalUserDefine.LEVEL_JUMP02;
        Program.Start();

        Play("tap Button(Char03)", "tap Button(Play)", "wait 0.5");

        Assert.Contains("<selectCharacter>2</selectCharacter>", SavedFile());
        Assert.Equal("turtle(Clone)", iGoSingleTone<EventCharCtrl>.Instance.ani_knight.name);
        Assert.Contains("turtle(Clone) plays Idle", log.ToString());
    }

    [Fact]
    public void HudShowsTheSaveAndMovesTheBetWithinTheSlotsBounds()
    {
        EnterStage();

        Assert.Equal("TOTAL BET", Text("label_betTitle"));
        Assert.Equal("5,000", Text("label_credits"));
        Assert.Equal("01", Text("label_level"));
        Assert.Equal("0", Text("label_exp"));
        Assert.Equal("200", Text("label_expNext"));
        Assert.Equal("6", Text("label_bet"));

        // Two steps down take the bet from 6 to 3, where it stops; eight steps up reach the upper
        // bound of 300. The label and the slot's credits must agree.
        Play("tap Button(TotalBetDown)", "tap Button(TotalBetDown)");
        Assert.Equal("3", Text("label_bet"));
        for (int n = 0; n < 8; ++n) Play("tap Button(TotalBetUp)");
        Assert.Equal("300", Text("label_bet"));
        Assert.Equal(300, SlotCallback.Instance.GetCredits().totalBet());
    }

    [Fact]
    public void ShopShowsItsRowsAndBillingAnswersUnpaid()
    {
        EnterStage();

        Play("tap Button(GotoShop)");
        Assert.True(Shown("ShopRoot"));
        // Item_2 shows 50,000 plus 10% free, giving 55,000.
        Assert.Equal("50,000 + 10% FREE = 55,000", Host.Find("Item_2").transform.FindChild("Label(Title)").GetComponent<UILabel>().text);
        Assert.Equal("55,000.00", Host.Find("Item_2").transform.FindChild("Label(Cash)").GetComponent<UILabel>().text);
        Assert.Equal("$4.99", Host.Find("Item_2").transform.FindChild("Label(Price)").GetComponent<UILabel>().text);
        Play("tap Button(ShopClose)");
        Assert.False(Shown("ShopRoot"));

        Play("tap LevelBox(Button)", "tap Item_2");
        Assert.True(Shown("Select(Bar)"));
        // Selecting an item moves the selection bar under that item's transform.
        Assert.Same(Host.Find("Item_2").transform, Host.Find("Select(Bar)").transform.parent);
        Play("tap Button(ShopBuy)", "wait 0.5");
        Assert.Contains("purchase credits_02", log.ToString());
        // Billing in the test host answers with a failure, so the balance stays at 5,000.
        Assert.Contains("purchaseFailedEvent", log.ToString());
        Assert.Equal("5,000", Text("label_credits"));

        // Firing the success event by hand credits 55,000, giving 60,000, and saves it.
        GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "credits_02" });
        Play("wait 0.1");
        Assert.Equal("60,000", Text("label_credits"));
        Assert.Contains("<total_credits>60000</total_credits>", SavedFile());
    }

    [Fact]
    public void SquirrelOffersDoubleExpForAnAd()
    {
        EnterStage();

        // The squirrel spawns after some delay, so the test waits up to 180 seconds and then
        // expects it under the event HUD.
        WaitUntil(() => Shown("squirrelPrefab(Clone)"), 180);
        GameObject squirrel = Host.Find("squirrelPrefab(Clone)");
        Assert.Same(iGoSingleTone<UIEventHUD>.Instance.transform, squirrel.transform.parent);

        Play("tap squirrelPrefab(Clone)");
        Assert.Equal("Watch an ad for double experience on your next spins?", Text("label_message"));
        Play("tap Button(OK)");

        Assert.False(Shown("MessageBox"));
        // Accepting sets double experience to its maximum, shows the double-experience marker and
        // plays an ad.
        Assert.Equal(GlobalUserDefine.s_MaxDoubleExp, GlobalUserDefine.s_DoubleExp);
        Assert.True(Shown("goDoubleExp"));
        Assert.Contains("[UnityAds] Show", log.ToString());
    }

    [Fact]
    public void TouchedMascotPlaysTheCharactersHit()
    {
        EnterStage();

        // The default character is the dog, so touching the mascot plays the dog's Hit animation.
        Play("touch squirrelPrefab");

        Assert.Contains("dog(Clone) plays Hit", log.ToString());
    }

    [Fact]
    public void BackGoesToTheIntroWithAnAdAndTheEffectsStopped()
    {
        EnterStage();

        // Leaving the stage returns to the intro, restarts the effects and shows an interstitial.
        Play("tap goBack(Button)", "wait 0.2");

        Assert.NotNull(Host.Find("UIIntro"));
        Assert.Contains("Restart FX", log.ToString());
        Assert.Contains("interstitial shown", log.ToString());
    }

    [Fact]
    public void BackKeyShowsAnInterstitial()
    {
        Program.Start();

        Play("key escape", "wait 0.1");

        Assert.Contains("interstitial shown", log.ToString());
    }

    [Fact]
    public void EndingSceneLoadsTheEndScreen()
    {
        Program.Start();

        // Setting the target scene directly is enough: the next frames load the end screen and its
        // music.
        iUIManager.s_gotoScene = iUIManager.SceneList.stage_ending;
        Play("wait 0.2");

        Assert.NotNull(Host.Find("UIStageEnd"));
        Assert.Contains("[Audio] play BGM_End", log.ToString());
    }
}
