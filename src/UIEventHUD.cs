/*
 * Drives the slot-machine HUD. Start finds the tagged slot, fills the title labels, loads the
 * saved machine and records a first launch. Once the slot is found, LateUpdate refreshes the
 * credit, bet, win, level and experience labels every frame. Spin-button input is split across
 * events that share fTimeSpinPress: OnPress records the press time, or spins at once in auto-spin.
 * OnRelease marks a short tap, and LateUpdate turns a tap into one spin or a one-second hold into
 * auto-spin. A looping coroutine spawns a timed squirrel whose touch offers an ad that grants
 * double experience.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class UIEventHUD : GUIEventManagerSingleTone<UIEventHUD> {

    /// <summary>
    /// Found in Start by the SlotMachine tag. While it stays null, LateUpdate returns at once, so
    /// no label is refreshed and tap and hold handling is skipped.
    /// </summary>
    Slot slot;

    //Label (Refs)
    public UISprite sprite_progress_exp;
    public UILabel label_credits;
    public UILabel label_creditsTitle;
    public UILabel label_bet;
    public UILabel label_betTitle;
    public UILabel label_win;
    public UILabel label_winTitle;
    public UILabel label_expNext;
    public UILabel label_exp;
    public UILabel label_expTitle;
    public UILabel label_level;
    public UILabel label_levelTitle;
    public UILabel label_spin;
    public UILabel label_spin_help;
    public UILabel label_center_help;

    //global
    public GameObject goShop;
    public GameObject goLevelPanel;

    public GameObject goWinPanel;

    /// <summary>
    /// Button last pressed, kept so LateUpdate can return it to unit scale when a hold switches on
    /// auto-spin.
    /// </summary>
    GameObject goSpinButton;
    /// <summary>
    /// Spin-press state: -2 means idle, -1 means a release before the hold time that LateUpdate
    /// turns into one spin, and zero or more is the Time.time of a press still held. Example:
    /// pressed at 10.0 and released at 10.4 gives -1 and one spin; still held at 11.0 switches on
    /// auto-spin.
    /// </summary>
    float fTimeSpinPress = -2;

    public GameObject goSquirrelPrefab;

    public GameObject goDoubleExp;
    /// <summary>
    /// Time.time of the last frame with double experience active; the badge stays visible for 1.8
    /// seconds past it.
    /// </summary>
    float TimerDoubleExp;

    void Start() {
        // Starts the squirrel loop before the slot lookup, so it runs even when the slot is
        // missing.
        StartCoroutine(CreateSquirrelPrefab());

        // A slot already set here is treated as a setup error and pauses the editor.
        if (slot != null) {
            Debug.LogError("Already Define Slot");
            Debug.Break();
        }
        GameObject go = GameObject.FindGameObjectWithTag("SlotMachine");
        if (go == null) {
            Debug.LogError("Not Define Slot");
            // Returning here skips the titles and the saved machine, and leaves LateUpdate idle.
            return;
        }

        slot = go.GetComponent<Slot>();
        
        if (label_credits != null) {
            label_credits.text = SaveUserTable.GetData().TotalCreditsToString;
        }

        if( label_levelTitle != null) {
            label_levelTitle.text = LocalizationTable.text("Label_006");
        }

        if (label_expTitle != null) {
            label_expTitle.text = LocalizationTable.text("Label_007");
        }

        if( label_winTitle != null) {
            label_winTitle.text = LocalizationTable.text("Label_008");
        }

        if( label_creditsTitle != null) {
            label_creditsTitle.text = LocalizationTable.text("Label_009");
        }

        if( label_betTitle != null) {
            label_betTitle.text = LocalizationTable.text("Label_010");
        }

        if( label_center_help != null) {
            label_center_help.text = LocalizationTable.text("Label_101") + " " + norrivel.LevelTable.MaxLevel;
        }

        // Restores the saved machine state into the slot after the labels are set.
        SaveUserTable.LoadMachine(slot);

        // GetInt returns 0 for a missing key, so this runs only on the first launch; setting the
        // flag to 1 stops it repeating.
        if(PlayerPrefs.GetInt("IsFirstPlay") == 0 ) {
            PlayerPrefs.SetInt("IsFirstPlay", 1);
            if (GoogleAnalyticsV3.getInstance() != null ) {
                GoogleAnalyticsV3.getInstance().LogScreen("IsFirstPlay - ");
            }
        }
    }

    /// <summary>
    /// Waits a random 60 to 179 seconds, since the integer Range excludes its maximum. Then, only
    /// in normal mode without double experience, it spawns the squirrel under the HUD, destroys it
    /// after 30 seconds and waits those 30 seconds. It then starts a fresh copy of itself, so the
    /// loop ends only when a later pass finds the prefab missing or the level at maximum.
    /// </summary>
    public IEnumerator CreateSquirrelPrefab() {
        if(goSquirrelPrefab == null) {
            yield break;
        }

        if (norrivel.LevelTable.IsMaxLevel()) {
            yield break;
        }

        yield return new WaitForSeconds(Random.Range(60, 180));
        Debug.Log("CreateSquirrelPrefab");

        if (GlobalUserDefine.s_DoubleExp <= 0 && GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal) {
            GameObject go = Instantiate(goSquirrelPrefab) as GameObject;
            go.transform.parent = this.transform;

            Destroy(go, 30);
            yield return new WaitForSeconds(30);
        }

        StartCoroutine(CreateSquirrelPrefab());
    }

    /// <summary>
    /// A release while a press time is still recorded marks a tap. Once a hold has reset the value
    /// to -2, the release changes only the scale.
    /// </summary>
    public override void OnRelease(GameObject gui) {
        if (gui.name.Equals("SpinBox(Button)") == true) {
            if (fTimeSpinPress >= 0) {
                fTimeSpinPress = -1;
            }

            // Springs the button back from the stretched scale set in OnPress.
            if (gui.transform.localScale != Vector3.one)
                gui.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.3f).SetEase(Ease.OutElastic);
        }
    }

    /// <summary>
    /// Only normal mode with spin input enabled reaches the spin callback; the press counter is
    /// updated only when the save table exists.
    /// </summary>
    void UserInputSpin() {
        if (GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal &&
            GlobalUserDefine.s_DisableSpinInput == false) {
            if (XMLTable<int, SaveUserInfo>.Instance != null) {
                SaveUserTable.GetData().Debug_TotalSpinButtonDown++;
            }

            iGoSingleTone<SlotCallback>.Instance.ClickSpinButton();
        }
    }

    public override void OnPress(GameObject gui) {
        if (gui.name.Equals("SpinBox(Button)") == true) {
            goSpinButton = gui;
            // Outside auto-spin, the press only starts the hold timer and LateUpdate later chooses
            // between one spin and auto-spin. In auto-spin, the spin input is sent at once.
            if (GlobalUserDefine.s_IsAutoSpin == false) {
                fTimeSpinPress = Time.time;
            } else {
                UserInputSpin();

                if (GoogleAnalyticsV3.getInstance() != null) {
                    GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder().SetEventCategory("Spin").SetEventAction("OnPress"));
                }
            }
            // Stretches the button vertically while held; OnRelease, or a hold in LateUpdate,
            // returns it to unit scale.
            gui.transform.DOScale(new Vector3(1, 1.6f, 1), 0.3f);
        }else if( gui.name.Contains("squirrelPrefab")) {
            // Hidden at once so it can't be touched twice while the message box is open; its timed
            // Destroy still removes it.
            gui.gameObject.SetActive(false);
            OnTouchSquirrel();
        }
    }

    public void OnTouchSquirrel() {
        if(iSystemUI.Instance != null ) {
            iSystemUI.Instance.SetButtonText(LocalizationTable.text("MSG_005"));
            // The message box calls OnButtonWatchingAds from its button.
            iSystemUI.Instance.OpenMessageBox(LocalizationTable.text("MSG_004"), true, OnButtonWatchingAds);

            if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
                iGoSingleTone<AudioToolkitEx>.Instance.Play("Animal_squirrel");
            }
        }
    }

    public void OnButtonWatchingAds() {
        if (iGoSingleTone<UnityAds>.Instance != null) {
            // Double experience is set to its maximum before the ad is shown, and only when the ad
            // component exists.
            GlobalUserDefine.s_DoubleExp = GlobalUserDefine.s_MaxDoubleExp;
            iGoSingleTone<UnityAds>.Instance.ViewAD();

            if (GoogleAnalyticsV3.getInstance() != null) {
                GoogleAnalyticsV3.getInstance().LogScreen("Ads Touch Squirrel");
            }
        }
    }

    public override void OnClick(GameObject gui) {        
        if (gui.name.Equals("goBack(Button)")) {
            iUIManager.s_gotoScene = iUIManager.SceneList.scene_intro;
        }else if (gui.name.Equals("LevelBox(Button)") == true) {
            if (iGoSingleTone<SlotCallback>.Instance != null)
                iGoSingleTone<SlotCallback>.Instance.OnButtonCreditBuy();
        }else if (gui.name.Equals("Button(GotoShop)") == true) {
            if (iGoSingleTone<SlotCallback>.Instance != null) {
                iGoSingleTone<SlotCallback>.Instance.OnSpinInsufficentCredits();
            }
        }else if( gui.name.Equals("Button(TotalBetUp)") == true) {
            if(GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal) {
                iGoSingleTone<SlotCallback>.Instance.GetCredits().incBetPerLine();

                if(GoogleAnalyticsV3.getInstance() != null) {
                    GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder().SetEventCategory("Event").SetEventAction("Button(TotalBetUp)").SetEventValue(iGoSingleTone<SlotCallback>.Instance.GetCredits().totalBet()));
                }

                if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
                    iGoSingleTone<AudioToolkitEx>.Instance.Play("Button");
                }
            }
        }else if( gui.name.Equals("Button(TotalBetDown)") == true ) {
            if (GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal) {
                iGoSingleTone<SlotCallback>.Instance.GetCredits().decBetPerLine();

                if (GoogleAnalyticsV3.getInstance() != null) {
                    GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder().SetEventCategory("Event").SetEventAction("Button(TotalBetDown)").SetEventValue(iGoSingleTone<SlotCallback>.Instance.GetCredits().totalBet()));
                }

                if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
                    iGoSingleTone<AudioToolkitEx>.Instance.Play("Button");
                }
            }
        }        
    }

    public void SetActiveLabelColor_Totalbet(bool bActive) {
        if (label_bet == null)
            return;

        if (bActive == true) {
            // Highlight colour used while a spin or win playback is under way; grey otherwise.
            label_bet.color = new Color32(141, 217, 255, 255);
        } else {
            label_bet.color = new Color32(198, 198, 198, 255);
        }
    }

    public void EventSakeLevel() {
        if (goLevelPanel == null)
            return;

        // Kills running tweens on the panel without completing them, so repeated calls don't stack
        // shakes. The completion handler then restores unit scale, which the shake may leave
        // changed.
        goLevelPanel.transform.DOKill(false);
        goLevelPanel.transform.DOShakeScale(0.5f, 0.1f, 10, 90).OnComplete(CompleteShakeLevel);
    }

    public void CompleteShakeLevel() {
        if(goLevelPanel != null) {
            goLevelPanel.transform.localScale = Vector3.one;
        }
    }

    public void EventShakeWin() {
        if (goWinPanel == null)
            return;

        // Resets the scale first so a punch started during another begins from unit size.
        goWinPanel.transform.localScale = Vector3.one;
        goWinPanel.transform.DOPunchScale(new Vector3(0.0f, 0.3f, 0.0f), 0.6f, 10, 1);
    }

    void LateUpdate() {
        if (slot == null)
            return;

        if(goDoubleExp != null ) {
            // The timestamp refreshes every frame while double experience lasts; after it ends,
            // the badge hides 1.8 seconds later.
            if( GlobalUserDefine.s_DoubleExp > 0 ) {
                TimerDoubleExp = Time.time;
                goDoubleExp.SetActive(true);
            }else {
                if(goDoubleExp.activeSelf == true && Time.time > (TimerDoubleExp + 1.8f)) {
                    goDoubleExp.SetActive(false);
                }
            }
        }

        if (label_spin != null && label_spin_help != null) {
            if (GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin) {
                label_spin.text = GlobalUserDefine.FreeSpinCount.ToString();
                label_spin_help.text = LocalizationTable.text("Label_001");
            } else {
                if (GlobalUserDefine.s_IsAutoSpin == false) {
                    label_spin.text = LocalizationTable.text("Label_002");
                    label_spin_help.text = LocalizationTable.text("Label_004");
                } else {
                    label_spin.text = LocalizationTable.text("Label_003");
                    label_spin_help.text = LocalizationTable.text("Label_005");
                }
            }
        }

        if (label_credits != null)
            label_credits.text = SaveUserTable.TotalCreditsToString(slot);

        if (label_bet != null) {
            label_bet.text = SaveUserTable.TotalBetToString();

            // Grey is set every frame, then swapped for the highlight only in normal mode while
            // spinning or playing wins.
            SetActiveLabelColor_Totalbet(false);
            if(GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal &&  iGoSingleTone<SlotCallback>.Instance != null) {
                SlotState state = iGoSingleTone<SlotCallback>.Instance.GetSlotState();
                if(state == SlotState.spinning || state == SlotState.playingwins) {
                    SetActiveLabelColor_Totalbet(true);
                }
            }

        }

        if (label_win != null) {
            // The win amount shows only during win playback; otherwise the label is blank.
            if (slot.state == SlotState.playingwins) {
                label_win.text = SaveUserTable.TotalWonToString(slot);
            } else {
                label_win.text = string.Empty;
            }
        }

        if (label_exp != null && label_level != null) {
            label_level.text = SaveUserTable.GetData().LevelToString;
            // Experience uses thousand separators, so 12345 becomes 12,345; at maximum level both
            // experience labels show MAX.
            if (norrivel.LevelTable.IsMaxLevel() == false)
                label_exp.text = string.Format("{0:#,##0}", norrivel.LevelTable.GetCurExp());
            else
                label_exp.text = "MAX";
        }

        if( label_expNext != null) {
            if (norrivel.LevelTable.IsMaxLevel() == false)
                label_expNext.text = string.Format("{0:#,##0}", norrivel.LevelTable.GetNextExp());
            else
                label_expNext.text = "MAX";
        }

        if( sprite_progress_exp != null) {
            // The fill falls as experience grows: 250 of 1000 gives 1 - 0.25 = 0.75.
            float fill = 1.0f - ((float)norrivel.LevelTable.GetCurExp() / norrivel.LevelTable.GetNextExp());
            sprite_progress_exp.fillAmount = fill;
        }

        // Runs only in normal mode outside auto-spin. A tap recorded as -1 gives one spin. A press
        // held for a second or more switches on auto-spin, spins, and resets to -2 so the later
        // release is ignored.
        if (GlobalUserDefine.s_IsAutoSpin == false && GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal) {
            if (fTimeSpinPress == -1.0f) {
                UserInputSpin();
                fTimeSpinPress = -2;
            } else if (fTimeSpinPress >= 0) {
                if ((Time.time - fTimeSpinPress) >= 1.0f) {
                    if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
                        iGoSingleTone<AudioToolkitEx>.Instance.Play("AutoSpin");
                    }

                    GlobalUserDefine.s_IsAutoSpin = true;

                    if (GoogleAnalyticsV3.getInstance() != null) {
                        GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder().SetEventCategory("Spin").SetEventAction("Hold On AutoSpin"));
                    }
                    
                    UserInputSpin();

                    fTimeSpinPress =  -2;
                    // Returns the held button to unit scale as soon as auto-spin starts, without
                    // waiting for the release.
                    if (goSpinButton != null)
                        goSpinButton.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutElastic);
                }
            }
        }
    }
}
