/*
 * Checks the rules of the save table, the level and experience table, the saving and loading of
 * machine state, localization lookups and credit overflow, mostly by calling the static tables
 * directly without starting the game.
 */
using norrivel;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
    [Fact]
    public void SaveTableStartsFromInstallValuesAndReloadsWhatWasSaved()
    {
        // With an empty save folder the table starts from 5000 credits and level 1.
        Assert.Equal(5000, Save.TotalCredits);
        Assert.Equal(1, Save.Level);

        Save.TotalCredits = 1234;
        // Writes the file, then drops the cached table so that the next Save read must come from
        // disk.
        XMLTable<int, SaveUserInfo>.Instance.SaveData();
        Clear(typeof(XMLTable<int, SaveUserInfo>), "s_instance");

        Assert.Equal(1234, Save.TotalCredits);
    }

    [Fact]
    public void NextExpIsTheNextLevelsRowMinusTwoAtMaxLevelAndMinusOneWithoutARecord()
    {
        Save.Level = 3;
        // At level 3 the expected next experience is 400.
        Assert.Equal(400, LevelTable.GetNextExp());

        Save.Level = LevelTable.MaxLevel;
        Assert.Equal(-2, LevelTable.GetNextExp());

        // With index set to 1 the expected result is -1, and SetAccumExp must then leave level-up
        // mode off.
        Save.index = 1;
        Assert.Equal(-1, LevelTable.GetNextExp());
        LevelTable.SetAccumExp();
        Assert.False(GlobalUserDefine.LevelUpMode);
    }

    [Fact]
    public void AccumExpCountsInAfterTheTween()
    {
        Save.TotalBet = 10;
        LevelTable.SetAccumExp();
        // The gain is held back until the tween runs, so CurExp is still 0 just after the call.
        Assert.Equal(0, Save.CurExp);

        Wait(3f);
        // After three seconds a total bet of 10 has counted in as 18 experience.
        Assert.Equal(18, Save.CurExp);
        Assert.False(GlobalUserDefine.LevelUpMode);
    }

    [Fact]
    public void DoubleExpDoublesTheEarnAndIsUsedUp()
    {
        Save.TotalBet = 10;
        GlobalUserDefine.s_DoubleExp = 1;
        LevelTable.SetAccumExp();
        Wait(4f);

        // One charge of double experience turns the 18 into 36 and brings the counter from 1 down
        // to 0.
        Assert.Equal(36, Save.CurExp);
        Assert.Equal(0, GlobalUserDefine.s_DoubleExp);
    }

    [Fact]
    public void AccumExpIsCappedAtTheNextLevelAndFlagsLevelUp()
    {
        Save.TotalBet = 300;
        LevelTable.SetAccumExp();
        // The level-up flag is set at once, before the tween adds anything.
        Assert.True(GlobalUserDefine.LevelUpMode);

        Wait(3f);
        // A bet of 300 would earn more than level 1 needs, so CurExp stops at 200, the next-level
        // value shown on the HUD.
        Assert.Equal(200, Save.CurExp);
    }

    static Slot MakeSlot()
    {
        // The Slot component is added to an object that already carries SlotCredits, which the
        // tests reach through slot.refs.credits.
        GameObject go = new GameObject("Slot");
        go.AddComponent<SlotCredits>();
        return go.AddComponent<Slot>();
    }

    /// <summary>
    /// A saved index of 99 loads as 6 and -3 loads as 0, and the total bet is then three times that
    /// index's per-line bet.
    /// </summary>
    [Theory]
    [InlineData(99, 6)]
    [InlineData(-3, 0)]
    public void LoadMachineClampsTheSavedBetIndex(int saved, int loaded)
    {
        Slot slot = MakeSlot();
        Save.BetPerLineIndex = saved;

        SaveUserTable.LoadMachine(slot);

        Assert.Equal(loaded, slot.refs.credits.betPerLineIndex);
        Assert.Equal(slot.betsPerLine[loaded] * 3, Save.TotalBet);
        Assert.Equal(5000, slot.refs.credits.totalCredits());
    }

    [Fact]
    public void SaveMachineWritesBalanceAndTotalBet()
    {
        Slot slot = MakeSlot();
        SaveUserTable.LoadMachine(slot);
        slot.refs.credits.depositCredits(500);
        // One step up from the loaded index makes the saved total bet 15, and the 500 deposit
        // makes the balance 5500.
        slot.refs.credits.incBetPerLine();

        SaveUserTable.SaveMachine(slot);

        string file = System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "SaveUserInfo.xml"));
        Assert.Contains("<total_credits>5500</total_credits>", file);
        Assert.Contains("<totalBet>15</totalBet>", file);
    }

    [Fact]
    public void LocalizationFindsKnownIdsAndGivesNullForUnknown()
    {
        // Lookup works by string id or by enum value, and an unknown id gives null.
        Assert.Equal("TOTAL BET", LocalizationTable.text("Label_010"));
        Assert.Equal("SPIN", LocalizationTable.text(LocalizationTable.type.Label_002));
        Assert.Null(LocalizationTable.text("Label_999"));
    }

    [Fact]
    public void TotalCreditsSaturatesOnOverflow()
    {
        Save.TotalCredits = int.MaxValue;
        // The setter clamps, so adding 1 at int.MaxValue keeps int.MaxValue instead of wrapping to
        // a negative.
        Save.TotalCredits += 1;

        Assert.Equal(int.MaxValue, Save.TotalCredits);
    }
}
