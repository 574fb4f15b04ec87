/*
 * Runs the intro screen: a chest that pays a shop-defined credit bonus once every two hours, and a
 * character picker whose buttons unlock by saved level and choose the stage. Start reads the
 * bonus, sets titles and music, and puts the chest in its ready or countdown state. Update
 * refreshes the credits and countdown each frame and rearms the chest when the wait ends. OnClick
 * collects the chest, selects a character, or saves and moves to the selected character's stage.
 */
using UnityEngine;

public class UIIntro : GUIEventManager {

    /// <summary>
    /// Static, so it keeps its last value across scene loads; it stays unchanged if shop item 7 is
    /// missing.
    /// </summary>
    static int bonus = 0;
    /// <summary>
    /// Seconds between collections, measured against CollectTimer, the client time of the last
    /// collection.
    /// </summary>
    static float MaxCollectTime = 7200; // 2h

    public GameObject goChest;
    public GameObject fxHit;

    public UILabel label_bonus;
    public UILabel label_collectionTime;
    public UILabel label_credits;
    public UILabel label_creditsTitle;
    public UILabel label_collectTitle;
    public UILabel label_nextTitle;

    public GameObject[] CharButtons;
    public iAnimatorEventMng[] CharAnis;

    /// <summary>
    /// Needs one animator per character. The chosen one restarts Run from its first frame and every
    /// other one restarts Idle.
    /// </summary>
    void SetCharAnis(int select) {
        if (CharAnis.Length != (int)EventCharCtrl.CharacterList.MAX) {
            Debug.LogError("Not Define CharAnis");
            return;
        }

        for (int n = 0; n < CharAnis.Length; ++n) {
            if (n == select) {
                CharAnis[n].anim.Play("Run", 0, 0f);
            } else {
                CharAnis[n].anim.Play("Idle", 0, 0f);
            }
        }
    }

    /// <summary>
    /// Unlocks a button by enabling its collider and hiding the first UISprite found on it or its
    /// children. Button 0 unlocks at any level of zero or more, and buttons 1 to 4 unlock at the
    /// four level thresholds.
    /// </summary>
    void OpenCharButtons() {
        SaveUserInfo save = SaveUserTable.GetData();
        if(save == null) {
            Debug.LogError("Not Define SaveUserTable");
            return;
        }

        if (CharButtons.Length != (int)EventCharCtrl.CharacterList.MAX) {
            Debug.LogError("Not Define CharButtons");
            return;
        }

        if (save.Level >= 0) {
            CharButtons[0].GetComponent<BoxCollider2D>().enabled = true;
            CharButtons[0].GetComponentInChildren<UISprite>().gameObject.SetActive(false);
        }

        if (save.Level >= GlobalUserDefine.LEVEL_JUMP01) {
            CharButtons[1].GetComponent<BoxCollider2D>().enabled = true;
            CharButtons[1].GetComponentInChildren<UISprite>().gameObject.SetActive(false);
        }

        if (save.Level >= GlobalUserDefine.LEVEL_JUMP02) {
            CharButtons[2].GetComponent<BoxCollider2D>().enabled = true;
            CharButtons[2].GetComponentInChildren<UISprite>().gameObject.SetActive(false);
        }

        if (save.Level >= GlobalUserDefine.LEVEL_JUMP03) {
            CharButtons[3].GetComponent<BoxCollider2D>().enabled = true;
            CharButtons[3].GetComponentInChildren<UISprite>().gameObject.SetActive(false);
        }

        if (save.Level >= GlobalUserDefine.LEVEL_JUMP04) {
            CharButtons[4].GetComponent<BoxCollider2D>().enabled = true;
            CharButtons[4].GetComponentInChildren<UISprite>().gameObject.SetActive(false);
        }
    }

    void Start() {
        if(GoogleAnalyticsV3.getInstance() != null) {
            GoogleAnalyticsV3.getInstance().LogScreen("UIIntro");
        }

        ShopItem item = XMLTable<int, ShopItem>.Instance.FindData(7);
        if (item != null)
            bonus = item.Cash;

        if(label_bonus != null && label_collectTitle != null && label_nextTitle != null && label_creditsTitle != null) {
            label_bonus.text = string.Format("{0:0,0.00}", bonus);
            label_collectTitle.text = string.Format(LocalizationTable.text("Label_011") + " {0:0,0.00}", bonus);
            label_nextTitle.text = LocalizationTable.text("Label_012");
            label_creditsTitle.text = LocalizationTable.text("Label_013");
        }
        
        if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
            iGoSingleTone<AudioToolkitEx>.Instance.StopAll();
            iGoSingleTone<AudioToolkitEx>.Instance.Play("BGM_Intro");
        }

        // Remaining wait: collected at 1000 and now 4600 gives 7200 - 3600 = 3600 seconds. Zero or
        // less means the chest can be collected.
        float diff = MaxCollectTime - (iUtil.GetClientTime() - SaveUserTable.GetData().CollectTimer);
        if (diff <= 0) {
            // idle shows the collect title; stop shows the countdown label.
            EventChest("idle");
        }else {
            EventChest("stop");
        }

        OpenCharButtons();
        SetCharAnis(SaveUserTable.GetData().SelectCharacter);
    }

	public override void OnClick(GameObject gui) {
        if (gui.name.Equals("Button(Play)")) {
            Debug.Log("[LOG] Select Char:" + SaveUserTable.GetData().SelectCharacter);

            // Saves before leaving so the character chosen here persists. A selection outside 0 to
            // 4 leaves the scene unchanged.
            XMLTable<int, SaveUserInfo>.Instance.SaveData();
            if (SaveUserTable.GetData().SelectCharacter == 0) {
                iUIManager.s_gotoScene = iUIManager.SceneList.stage_001;
            }else if( SaveUserTable.GetData().SelectCharacter == 1) {
                iUIManager.s_gotoScene = iUIManager.SceneList.stage_002;
            }else if (SaveUserTable.GetData().SelectCharacter == 2) {
                iUIManager.s_gotoScene = iUIManager.SceneList.stage_003;
            }else if (SaveUserTable.GetData().SelectCharacter == 3) {
                iUIManager.s_gotoScene = iUIManager.SceneList.stage_004;
            }else if (SaveUserTable.GetData().SelectCharacter == 4) {
                iUIManager.s_gotoScene = iUIManager.SceneList.stage_005;
            }
        }else if(gui.name.Equals("chest_large")) {
            float diff = MaxCollectTime - (iUtil.GetClientTime() - SaveUserTable.GetData().CollectTimer);
            if (diff <= 0) {
                // Resets the timer, adds the credits and saves at once; the chest then opens and
                // the countdown starts from the full two hours.
                SaveUserTable.GetData().CollectTimer = iUtil.GetClientTime();
                SaveUserTable.GetData().TotalCredits += bonus;
                XMLTable<int, SaveUserInfo>.Instance.SaveData();

                EventChest("open");

                if(GoogleAnalyticsV3.getInstance() != null ) {
                    GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder().SetEventCategory("Intro").SetEventAction("Collect.TotalCredits").SetEventValue(SaveUserTable.GetData().TotalCredits));
                }
            }
        }

        // Selection changes only the in-memory save; it is written when Play or the chest saves.
        if (gui.name.Equals("Button(Char01)")) {
            SetCharAnis(0);
            SaveUserTable.GetData().SelectCharacter = 0;
        }else if (gui.name.Equals("Button(Char02)")) {
            SetCharAnis(1);
            SaveUserTable.GetData().SelectCharacter = 1;
        }else if (gui.name.Equals("Button(Char03)")) {
            SetCharAnis(2);
            SaveUserTable.GetData().SelectCharacter = 2;
        }else if (gui.name.Equals("Button(Char04)")) {
            SetCharAnis(3);
            SaveUserTable.GetData().SelectCharacter = 3;
        }else if (gui.name.Equals("Button(Char05)")) {
            SetCharAnis(4);
            SaveUserTable.GetData().SelectCharacter = 4;
        }
	}

    /// <summary>
    /// Maps a request onto the chest animation and onto which of the collect and countdown labels
    /// is shown; unknown names do nothing.
    /// </summary>
    public void EventChest(string clipName) {
        if (goChest == null)
            return;

        Animation ani = goChest.GetComponent<Animation>();
        if (ani == null)
            return;

        if(clipName.Equals("idle")) {            
            SetActiveLabelCollect(false);
            ani.Play("idle");
        }else if(clipName.Equals("restart")) {
            // Called every frame once the wait ends, so idle starts only when not already playing
            // instead of restarting each frame.
            if(ani.IsPlaying("idle") == false) {
                SetActiveLabelCollect(false);
                ani.Play("idle");
            }
        }else if(clipName.Equals("open")) {
            // Ignores repeated taps during the opening animation.
            if (ani.IsPlaying("open") == true) {
                return;
            }
            SetActiveLabelCollect(true);

            if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
                iGoSingleTone<AudioToolkitEx>.Instance.Play("FXOpenBox");
            }

            if(iGoSingleTone<EventCharCtrl>.Instance != null ) {
                iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.Hit, true);
            }

            if(fxHit != null ) {
                // Places the effect at the chest origin and removes it after five seconds.
                GameObject go = Instantiate(fxHit) as GameObject;
                go.transform.parent = goChest.transform;
                go.transform.localPosition = Vector3.zero;
                Destroy(go, 5);
            }

            ani.Play("open");
        }else if(clipName.Equals("stop")) {
            SetActiveLabelCollect(true);
        }
    }

    /// <summary>
    /// Toggles the parents of the two labels so only one of the countdown and the collect title is
    /// visible.
    /// </summary>
    void SetActiveLabelCollect(bool bActive) {
        if (label_collectionTime == null || label_collectTitle == null)
            return;

        if(bActive == true) {
            label_collectionTime.transform.parent.gameObject.SetActive(true);
            label_collectTitle.transform.parent.gameObject.SetActive(false);
        }else {
            label_collectionTime.transform.parent.gameObject.SetActive(false);
            label_collectTitle.transform.parent.gameObject.SetActive(true);
        }
    }
    
    void Update() {
        if(label_credits != null ) {
            label_credits.text = SaveUserTable.GetData().TotalCreditsToString;
        }

        float diff = MaxCollectTime - (iUtil.GetClientTime() - SaveUserTable.GetData().CollectTimer);
        if (diff <= 0) {
            EventChest("restart");
        }else {
            // Uses TimeSpan's default format, so 3600 seconds shows as 01:00:00.
            System.TimeSpan timeLeft = System.TimeSpan.FromSeconds(diff);
            if (label_collectionTime != null) {
                label_collectionTime.text = timeLeft.ToString();
            }
        }
    }
}
