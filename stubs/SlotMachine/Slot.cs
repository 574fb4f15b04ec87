// Stand-in for the slot-machine asset: five reels of three rows stopped at random, line wins
// from the left, scatters counted anywhere, bets and credits, and the events the game listens to.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Slot : MonoBehaviour
{
    const int Reels = 5;
    const int Rows = 3;
    // What a bet line pays, by the count of equal symbols from the left.
    static readonly int[] pays = { 0, 0, 0, 5, 20, 100 };

    // A symbol listed more than once stops more often.
    public GameObject[] symbolPrefabs;
    public int scatterSymbol;
    // The row of each reel, 0 top to 2 bottom: line 0 the middle row, 1 the bottom, 2 the top.
    public List<int[]> lines = new List<int[]> { new[] { 1, 1, 1, 1, 1 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 0, 0, 0, 0 } };
    public List<int> betsPerLine = new List<int> { 1, 2, 5, 10, 20, 50, 100 };
    public int betPerLineMin = 0;
    public int betPerLineMax = 6;
    public SlotComponents refs;
    public SlotState state = SlotState.ready;

    public event Action OnSpinBegin;
    public event Action<int> OnReelStop;
    public event Action<SlotScatterHitData> OnScatterHit;
    public event Action<int, int, GameObject[]> OnLineWin;
    public event Action<SlotWinSpin, int> OnAllWinsComputed;
    public event Action OnSpinDone;
    public event Action OnSpinInsufficentCredits;
    public event Action OnBetChanged;

    readonly GameObject[,] grid = new GameObject[Reels, Rows];
    readonly GameObject[,] shown = new GameObject[Reels, Rows];

    void Awake()
    {
        refs.credits = GetComponent<SlotCredits>();
        refs.wins = GetComponent<SlotWins>();
        refs.compute = GetComponent<SlotCompute>();
        refs.lines = GetComponent<SlotLines>();
    }

    internal void BetChanged()
    {
        if (OnBetChanged != null) OnBetChanged();
    }

    public void spin(bool free = false)
    {
        if (state != SlotState.ready) return;
        SlotCredits credits = refs.credits;
        if (!free && credits.totalCredits() < credits.totalBet())
        {
            if (OnSpinInsufficentCredits != null) OnSpinInsufficentCredits();
            return;
        }
        if (!free) credits.depositCredits(-credits.totalBet());
        credits.lastWin = 0;
        state = SlotState.spinning;
        if (OnSpinBegin != null) OnSpinBegin();
        StartCoroutine(Spinning());
    }

    IEnumerator Spinning()
    {
        yield return new WaitForSeconds(1f);
        state = SlotState.snapping;
        GameObject scatterPrefab = symbolPrefabs[scatterSymbol];
        for (int reel = 0; reel < Reels; ++reel)
        {
            if (reel > 0) yield return new WaitForSeconds(0.2f);
            bool scatter = false;
            for (int row = 0; row < Rows; ++row)
            {
                grid[reel, row] = symbolPrefabs[UnityEngine.Random.Range(0, symbolPrefabs.Length)];
                scatter |= grid[reel, row] == scatterPrefab;
            }
            ShowReel(reel);
            if (OnReelStop != null) OnReelStop(reel);
            if (scatter && OnScatterHit != null) OnScatterHit(new SlotScatterHitData { reel = reel });
        }

        SlotCredits credits = refs.credits;
        SlotWinSpin win = new SlotWinSpin();
        for (int line = 0; line < credits.linesPlayed && line < lines.Count; ++line)
        {
            int[] rows = lines[line];
            GameObject symbol = grid[0, rows[0]];
            int count = 1;
            while (count < Reels && grid[count, rows[count]] == symbol) count++;
            if (symbol == scatterPrefab || count < 3) continue;
            win.totalWon += betsPerLine[credits.betPerLineIndex] * pays[count];
            GameObject[] symbols = new GameObject[count];
            for (int reel = 0; reel < count; ++reel) symbols[reel] = shown[reel, rows[reel]];
            if (OnLineWin != null) OnLineWin(line, count, symbols);
        }
        int scatters = 0;
        foreach (GameObject symbol in grid)
            if (symbol == scatterPrefab) scatters++;
        win.totalWonAdjusted = win.totalWon;
        credits.lastWin = win.totalWon;
        credits.depositCredits(win.totalWon);
        if (OnAllWinsComputed != null) OnAllWinsComputed(win, scatters);

        if (win.totalWon > 0)
        {
            state = SlotState.playingwins;
            yield return new WaitForSeconds(2f);
        }
        state = SlotState.ready;
        if (OnSpinDone != null) OnSpinDone();
    }

    void ShowReel(int reel)
    {
        for (int row = 0; row < Rows; ++row)
        {
            if (shown[reel, row] != null) Destroy(shown[reel, row]);
            GameObject symbol = Instantiate(grid[reel, row]);
            symbol.transform.parent = transform;
            symbol.transform.position = new Vector3((reel - 2) * 1.2f, (1 - row) * 1.2f, 0f);
            shown[reel, row] = symbol;
        }
    }
}

public class SlotCredits : MonoBehaviour
{
    int credits;
    public int norrivel_credits;
    public int betPerLineIndex;
    public int betPerLineDefaultIndex;
    public int linesPlayed;
    public int lastWin;

    Slot slot { get { return GetComponent<Slot>(); } }

    public int totalCredits() { return credits; }

    public int totalCreditsReadout() { return credits; }

    public int totalBet() { return slot.betsPerLine[betPerLineIndex] * linesPlayed; }

    public void createBetPerLine()
    {
        credits = norrivel_credits;
        betPerLineIndex = betPerLineDefaultIndex;
    }

    public void updateBetPerLine() { slot.BetChanged(); }

    public void incBetPerLine()
    {
        if (betPerLineIndex >= slot.betPerLineMax) return;
        betPerLineIndex++;
        updateBetPerLine();
    }

    public void decBetPerLine()
    {
        if (betPerLineIndex <= slot.betPerLineMin) return;
        betPerLineIndex--;
        updateBetPerLine();
    }

    public void depositCredits(int amount) { credits += amount; }
}

public class SlotScatterHitData
{
    public int reel;
}

public class SlotWins : MonoBehaviour
{
}

public class SlotCompute : MonoBehaviour
{
}

public class SlotLines : MonoBehaviour
{
}
