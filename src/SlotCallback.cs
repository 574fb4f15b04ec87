/*
 * Connects the Slot found through the SlotMachine tag to the game's effect, character and skin
 * singletons, and runs the play modes kept in GlobalUserDefine's static fields. Start subscribes
 * to the Slot's events. OnSpinBegin, OnReelStop, OnScatterHit, OnLineWin and OnAllWinsComputed
 * turn each event into effects, and OnSpinDone chooses what follows from s_GameMode. Three or more
 * scatters in Normal mode switch to FreeSpin_Ready; the next finished spin starts ten free spins,
 * and when they run out EndFreeSpin shows the total and returns to Normal. Delayed follow-up spins
 * run as coroutines on this object and end in ClickSpinButton.
 */
using System.Collections;
using UnityEngine;
using norrivel;

/// <summary>
/// Hands the slot machine's events on to the game's effects, levels and free spins.
/// </summary>
public class SlotCallback : iGoSingleTone<SlotCallback> {

    /// <summary>
    /// Only the stop of reel 4 plays the Snap animation; every reel stop shakes the camera.
    /// </summary>
    const int LastReel = 4;

    Slot slot;
    bool bLineWon;

    IEnumerator Start() {
        GlobalUserDefine.Reset();

        slot = GameObject.FindGameObjectWithTag("SlotMachine").GetComponent<Slot>();
        slot.OnSpinInsufficentCredits += OnSpinInsufficentCredits;
        slot.OnBetChanged += OnBetChanged;
        slot.OnSpinBegin += OnSpinBegin;
        slot.OnReelStop += OnReelStop;
        slot.OnScatterHit += OnScatterHit;
        slot.OnLineWin += OnLineWin;
        slot.OnAllWinsComputed += OnAllWinsComputed;
        slot.OnSpinDone += OnSpinDone;

        EventCharCtrl charCtrl = iGoSingleTone<EventCharCtrl>.Instance;
        charCtrl.LoadCharacter();
        iGoSingleTone<SkinGroup>.Instance.ChangeSkin(SkinGroup.SkinType.Start);

        // Polled once per frame because the knight may not be set yet when LoadCharacter returns;
        // until it is, the Start animation does not play.
        while (charCtrl.ani_knight == null) {
            yield return null;
        }
        charCtrl.Play(EventCharCtrl.EventType.Start);
    }

    public void ClickSpinButton() {
        slot.spin(GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin);
    }

    public void OnButtonCreditBuy() {
        // Auto-spin is switched off first, so GoOn starts no further spin while the shop is open.
        GlobalUserDefine.s_IsAutoSpin = false;
        UIShop.Instance.OpenShop(true);
    }

    public void OnSpinInsufficentCredits() {
        OnButtonCreditBuy();
    }

    public SlotCredits GetCredits() {
        return slot.refs.credits;
    }

    public SlotState GetSlotState() {
        return slot.state;
    }

    public void SaveSlotMachine() {
        SaveUserTable.SaveMachine(slot);
    }

    void OnBetChanged() {
        SaveUserTable.SaveMachine(slot, false);
    }

    void OnSpinBegin() {
        // Cleared for each spin so only the first winning line of a spin sets FxWinSwordLine.
        bLineWon = false;
        // A free spin uses up one of FreeSpinCount and skips the save, exp and spin effect that a
        // normal spin does.
        if (GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin) {
            SaveUserTable.GetData().Debug_TotalTryFreeSpin++;
            GlobalUserDefine.FreeSpinCount--;
        } else {
            SaveUserTable.GetData().Debug_TotalTryNormalSpin++;
            SaveSlotMachine();
            LevelTable.SetAccumExp();
            iGoSingleTone<SpinEffectManager>.Instance.CreateEffect();
        }

        iGoSingleTone<EventScattetCtrl>.Instance.OnScatterAllStop();
        iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.Spin);
    }

    void OnReelStop(int reel) {
        iGoSingleTone<EventUICameraCtrl>.Instance.OnShakeCameraY(0);
        if (reel == LastReel) {
            iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.Snap);
        }
    }

    void OnScatterHit(SlotScatterHitData hit) {
        iGoSingleTone<EventScattetCtrl>.Instance.OnScatterBegin(hit);
    }

    void OnLineWin(int line, int count, GameObject[] symbols) {
        foreach (GameObject symbol in symbols) {
            symbol.GetComponent<SlotSymbolCtrl>().Play();
        }

        if (bLineWon == false) {
            bLineWon = true;
            GlobalUserDefine.FxWinSwordLine = line;
        }

        if (count == 5) {
            iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.FiveOfKind);
            iGoSingleTone<EventDefaultCameraCtrl>.Instance.OnShakeCameraZ(0);
        }
    }

    void OnAllWinsComputed(SlotWinSpin win, int scatters) {
        EventCharCtrl charCtrl = iGoSingleTone<EventCharCtrl>.Instance;
        bool bNormal = GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal;
        int won = win.totalWon;

        // Free-spin wins add up here for the total that EndFreeSpin shows.
        if (GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin) {
            GlobalUserDefine.FreeSpinWon += won;
        }

        if (won > 0) {
            charCtrl.Play(EventCharCtrl.EventType.Win);
        }

        // Normal mode only: with a total bet of 50, a win of 1000 or more counts as a mega win.
        if (bNormal && won >= 20 * GetCredits().totalBet()) {
            charCtrl.SetBlackPanelWin(true);
            charCtrl.Play(EventCharCtrl.EventType.MegaWin);
            iGoSingleTone<EventMegaNumberCtrl>.Instance.StartMegaNumber(won);
        }

        // Only Normal mode checks scatters, so three scatters during free spins add no spins.
        if (bNormal && scatters >= 3) {
            GlobalUserDefine.s_GameMode = GlobalUserDefine.GameMode.FreeSpin_Ready;
            GlobalUserDefine.FreeSpinCount = 10;
            GlobalUserDefine.FreeSpinWon = 0;
            charCtrl.Play(EventCharCtrl.EventType.FreeSpin);
            iGoSingleTone<SkinGroup>.Instance.ChangeSkin(SkinGroup.SkinType.FreeSpin, 1);
        }
    }

    void OnSpinDone() {
        SaveSlotMachine();
        EventCharCtrl charCtrl = iGoSingleTone<EventCharCtrl>.Instance;

        // FreeSpin_End has no case, so a spin finishing in that mode is only saved.
        switch (GlobalUserDefine.s_GameMode) {
            case GlobalUserDefine.GameMode.FreeSpin_Ready:
                GlobalUserDefine.s_GameMode = GlobalUserDefine.GameMode.FreeSpin;
                StartCoroutine(SpinAfter(1f));
                break;
            case GlobalUserDefine.GameMode.FreeSpin:
                // FreeSpinCount starts at 10 and OnSpinBegin takes one per free spin, so after the
                // tenth it is 0 and EndFreeSpin runs.
                if (GlobalUserDefine.FreeSpinCount > 0) {
                    StartCoroutine(SpinAfter(0.5f));
                } else {
                    StartCoroutine(EndFreeSpin());
                }
                break;
            case GlobalUserDefine.GameMode.Normal:
                charCtrl.SetBlackPanelWin(false);
                charCtrl.Stop();
                GoOn();
                break;
        }
    }

    /// <summary>
    /// What follows a spin in normal mode: a pending level-up, else the next auto-spin.
    /// </summary>
    void GoOn() {
        // A pending level-up comes first; LevelUp calls GoOn again when it finishes, so auto-spin
        // resumes after it.
        if (GlobalUserDefine.LevelUpMode) {
            StartCoroutine(LevelUp());
        } else if (GlobalUserDefine.s_IsAutoSpin) {
            StartCoroutine(SpinAfter(0.5f));
        }
    }

    IEnumerator SpinAfter(float seconds) {
        yield return new WaitForSeconds(seconds);
        ClickSpinButton();
    }

    IEnumerator EndFreeSpin() {
        // The mode stays FreeSpin_End for the two seconds the total is shown.
        GlobalUserDefine.s_GameMode = GlobalUserDefine.GameMode.FreeSpin_End;
        iGoSingleTone<EventMegaNumberCtrl>.Instance.StartMegaNumber(GlobalUserDefine.FreeSpinWon);
        iGoSingleTone<SkinGroup>.Instance.ChangeSkin(SkinGroup.SkinType.Normal, 1);

        yield return new WaitForSeconds(2f);

        iGoSingleTone<EventCharCtrl>.Instance.Stop();
        GlobalUserDefine.s_GameMode = GlobalUserDefine.GameMode.Normal;
        GlobalUserDefine.FreeSpinCount = -1;
        GlobalUserDefine.FreeSpinWon = 0;
        GoOn();
    }

    /// <summary>
    /// Holds spin input while the exp counts up to the next level and the level-up plays.
    /// </summary>
    IEnumerator LevelUp() {
        // Spin input stays off from here until LevelUp_Stop has played.
        GlobalUserDefine.s_DisableSpinInput = true;
        // Checked once per frame until the exp has reached the next level's threshold.
        while (SaveUserTable.GetData().CurExp < LevelTable.GetNextExp()) {
            yield return null;
        }

        EventCharCtrl charCtrl = iGoSingleTone<EventCharCtrl>.Instance;
        charCtrl.Play(EventCharCtrl.EventType.LevelUp_Start);
        yield return new WaitForSeconds(2f);
        charCtrl.Play(EventCharCtrl.EventType.LevelUp_End);
        yield return new WaitForSeconds(2f);
        charCtrl.Play(EventCharCtrl.EventType.LevelUp_Stop);
        GlobalUserDefine.s_DisableSpinInput = false;
        GoOn();
    }
}
