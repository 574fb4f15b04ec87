// The host's scenes: each builder makes just the objects, names and fields that the game's
// scripts look up. Art is left out: every object is a blank placeholder.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// "stage_00" + n gives stage_001 to stage_005, all built by Stage; these match
    /// iUIManager.SceneList, whose ChangeScene loads scenes by enum name.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("boot", Boot);
        Host.RegisterScene("scene_intro", Intro);
        for (int n = 1; n <= 5; ++n) Host.RegisterScene("stage_00" + n, Stage);
        Host.RegisterScene("stage_ending", Ending);
    }

    /// <summary>
    /// Makes a root object unless a parent is given, in which case it goes under the parent's
    /// transform.
    /// </summary>
    static GameObject Node(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Node(name, parent).AddComponent<UILabel>();
    }

    /// <summary>
    /// Deactivated right after creation, so the object and its children stay hidden until game code
    /// activates them.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Node(name, parent);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The Animator is added first because iAnimatorEventMng looks it up with GetComponent in its
    /// Awake.
    /// </summary>
    static iAnimatorEventMng Character(string name, GameObject parent)
    {
        GameObject go = Node(name, parent);
        go.AddComponent<Animator>();
        return go.AddComponent<iAnimatorEventMng>();
    }

    /// <summary>Fills each empty public UILabel, UISprite or GameObject field with a child named
    /// after the field.</summary>
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        // Reflects over T's public fields, so the argument's static type decides which fields are
        // seen; for example, a null UILabel field named label_bonus gets a child object
        // label_bonus carrying a new UILabel, and fields of other types are left alone.
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            // Fields the builder set before calling Fill are kept, which is why each builder
            // assigns its specially placed objects first.
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Node(f.Name, script.gameObject));
            else if (f.FieldType == typeof(UILabel)) f.SetValue(script, Label(f.Name, script.gameObject));
            else if (f.FieldType == typeof(UISprite)) f.SetValue(script, Node(f.Name, script.gameObject).AddComponent<UISprite>());
        }
        return script;
    }

    /// <summary>
    /// The service singletons are all made as children of the UIManagerEx object.
    /// </summary>
    static void Boot()
    {
        GameObject manager = Node("UIManagerEx");
        manager.AddComponent<UIManagerEx>();
        Node("AudioToolkitEx", manager).AddComponent<AudioToolkitEx>();
        Node("GoogleMobileAdsScript", manager).AddComponent<GoogleMobileAdsScript>();
        Node("UnityAds", manager).AddComponent<UnityAds>();
        Node("iDownloadMaster", manager).AddComponent<iDownloadMaster>();
        Node("GoogleIABEventListener", manager).AddComponent<GoogleIABEventListener>();

        iSystemUI system = Node("iSystemUI", manager).AddComponent<iSystemUI>();
        // The message box starts hidden until OpenMessageBox shows it; "Button(OK)" and
        // "Button(Cancel)" are the exact names iSystemUI.OnClick compares.
        system.root = Hidden("MessageBox", system.gameObject);
        system.label_message = Label("label_message", system.root);
        system.label_ok = Label("label_ok", Node("Button(OK)", system.root));
        system.goButtonCancel = Node("Button(Cancel)", system.root);
        system.label_cancel = Label("label_cancel", system.goButtonCancel);

        // The characters root is hidden and kept across scene loads, so the registered character
        // objects outlive the boot scene.
        GameObject characters = Hidden("characters", null);
        Object.DontDestroyOnLoad(characters);
        // One character per CharacterList value below MAX, registered as a resource under
        // "characters/" plus the enum name.
        for (EventCharCtrl.CharacterList c = 0; c < EventCharCtrl.CharacterList.MAX; ++c)
            Host.RegisterResource("characters/" + c, Character(c.ToString(), characters).gameObject);
    }

    static void Intro()
    {
        Node("iScene").AddComponent<iScene>();
        UIIntro intro = Node("UIIntro").AddComponent<UIIntro>();
        intro.goChest = Node("chest_large", intro.gameObject);
        intro.goChest.AddComponent<Animation>();
        GameObject collect = Node("CollectPanel", intro.gameObject);
        intro.label_collectTitle = Label("label_collectTitle", collect);
        intro.label_bonus = Label("label_bonus", collect);
        GameObject timer = Node("TimerPanel", intro.gameObject);
        intro.label_collectionTime = Label("label_collectionTime", timer);
        intro.label_nextTitle = Label("label_nextTitle", timer);
        // Called after the panel labels are placed, so Fill only adds the remaining fields, as
        // direct children of UIIntro.
        Fill(intro);

        intro.CharButtons = new GameObject[5];
        intro.CharAnis = new iAnimatorEventMng[5];
        for (int n = 0; n < 5; ++n)
        {
            intro.CharButtons[n] = Node("Button(Char0" + (n + 1) + ")", intro.gameObject);
            // The character buttons' colliders start disabled, so Program.Touch refuses them until
            // game code enables them.
            intro.CharButtons[n].AddComponent<BoxCollider2D>().enabled = false;
            Node("Lock", intro.CharButtons[n]).AddComponent<UISprite>();
            // The index is cast to CharacterList, so each animator object is named after the
            // matching character.
            intro.CharAnis[n] = Character(((EventCharCtrl.CharacterList)n).ToString(), intro.gameObject);
        }
        Node("Button(Play)", intro.gameObject);
    }

    static void Stage()
    {
        Node("iScene").AddComponent<iScene>();
        GameObject camera = Node("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<EventDefaultCameraCtrl>();
        Node("UI Camera").AddComponent<EventUICameraCtrl>();

        // The templates live under a hidden root so they stay out of view themselves.
        GameObject prefabs = Hidden("Prefabs", null);
        GameObject fx = Node("Fx", prefabs);
        GameObject winBox = Node("WinBox", prefabs);
        winBox.AddComponent<SpriteRenderer>();
        winBox.AddComponent<EventWinBoxCtrl>();
        string[] symbolNames = { "Symbol(Sword)", "Symbol(Shield)", "Symbol(Crown)", "Symbol(Scatter)" };
        GameObject[] symbols = new GameObject[symbolNames.Length];
        for (int n = 0; n < symbols.Length; ++n)
        {
            symbols[n] = Node(symbolNames[n], prefabs);
            symbols[n].AddComponent<BoxCollider2D>();
            symbols[n].AddComponent<SpriteRenderer>();
            SlotSymbolCtrl symbol = symbols[n].AddComponent<SlotSymbolCtrl>();
            // All four symbols share the one WinBox object as their effect.
            symbol.goFX = winBox;
            symbol.symbolEvent = SlotSymbolCtrl.SymbolEvent.ZoomIn;
        }
        GameObject expFx = Node("FxExp", prefabs);
        expFx.AddComponent<EffectSettings>();
        expFx.AddComponent<EffectSpinCtrl>();
        GameObject squirrel = Node("squirrelPrefab", prefabs);
        squirrel.AddComponent<BoxCollider2D>();

        GameObject machine = Node("SlotMachine");
        // SlotCallback.Start finds the Slot through this tag, so the tag and the Slot component
        // must sit on the same object.
        machine.tag = "SlotMachine";
        machine.AddComponent<SlotCredits>();
        machine.AddComponent<SlotWins>();
        machine.AddComponent<SlotCompute>();
        machine.AddComponent<SlotLines>();
        Slot slot = machine.AddComponent<Slot>();
        // Each plain symbol three times to the scatter's once.
        slot.symbolPrefabs = new[] { symbols[0], symbols[1], symbols[2], symbols[0], symbols[1], symbols[2], symbols[0], symbols[1], symbols[2], symbols[3] };
        // 9 is the index of the lone Symbol(Scatter) entry in symbolPrefabs; it must change if
        // that array is reordered.
        slot.scatterSymbol = 9;
        Node("SlotCallback").AddComponent<SlotCallback>();

        UIEventHUD hud = Node("UIEventHUD").AddComponent<UIEventHUD>();
        hud.goSquirrelPrefab = squirrel;
        hud.goLevelPanel = Node("LevelBox(Button)", hud.gameObject);
        // This object is also SpinEffectManager.goTo below, so moving it moves that target too.
        hud.goLevelPanel.transform.position = new Vector3(-3f, 3f, 0f);
        hud.goDoubleExp = Hidden("goDoubleExp", hud.gameObject);
        // goSquirrelPrefab, goLevelPanel and goDoubleExp are set first so Fill keeps them.
        Fill(hud);
        // These buttons carry no components; they exist so their names can be tapped.
        foreach (string button in new[] { "SpinBox(Button)", "goBack(Button)", "Button(GotoShop)", "Button(TotalBetUp)", "Button(TotalBetDown)" })
            Node(button, hud.gameObject);

        UIShop shop = Node("UIShop").AddComponent<UIShop>();
        shop.root = Hidden("ShopRoot", shop.gameObject);
        shop.Items = new GameObject[7];
        for (int n = 0; n < shop.Items.Length; ++n)
        {
            // Seven rows, one per entry of GoogleIABEventListener.skus; each gets a hidden
            // selection bar and three labels.
            GameObject item = shop.Items[n] = Node("Item_" + (n + 1), shop.root);
            Hidden("Select(Bar)", item);
            Label("Label(Title)", item);
            Label("Label(Cash)", item);
            Label("Label(Price)", item);
        }
        Node("Button(ShopClose)", shop.root);
        Node("Button(ShopBuy)", shop.root);

        EventCharCtrl chars = Node("EventCharCtrl").AddComponent<EventCharCtrl>();
        chars.goText = new[] { Hidden("Text(FiveOfKind)", chars.gameObject), Hidden("Text(FreeSpin)", chars.gameObject), Hidden("Text(MegaWin)", chars.gameObject) };
        chars.ani_wizard = Character("wizard", chars.gameObject);
        chars.ani_wizard.gameObject.SetActive(false);
        // One fx object stands for all three win and level-up effects.
        chars.goFxWin1 = chars.goFxWin_Sword = chars.goFxLevelUP = fx;
        foreach (string panel in new[] { "goBlackPanelWin", "goPanelBackFront", "goPanelBackBack", "goTextBackground", "goEvent_levelup" })
            typeof(EventCharCtrl).GetField(panel).SetValue(chars, Hidden(panel, chars.gameObject));

        EventScattetCtrl scatter = Node("EventScattetCtrl").AddComponent<EventScattetCtrl>();
        scatter.fxFreeSpinSlider = new GameObject[5];
        for (int n = 0; n < 5; ++n) scatter.fxFreeSpinSlider[n] = Hidden("FxScatter" + n, scatter.gameObject);

        EventMegaNumberCtrl mega = Node("EventMegaNumberCtrl").AddComponent<EventMegaNumberCtrl>();
        mega.fxPunch = fx;
        // Fill makes labelNumber if it is empty; it is then moved under _Root and renamed, so it
        // no longer carries its field's name.
        Fill(mega).labelNumber.transform.parent = mega._Root.transform;
        mega.labelNumber.name = "label_megaNumber";
        Fill(Node("SkinGroup").AddComponent<SkinGroup>());
        Fill(Node("EventFreeModeSkin").AddComponent<EventFreeModeSkin>());

        SpinEffectManager effects = Node("SpinEffectManager").AddComponent<SpinEffectManager>();
        effects.goFrom = Node("SpinFrom", effects.gameObject);
        effects.goTo = hud.goLevelPanel;
        // The only effect template is FxExp, which carries EffectSettings and EffectSpinCtrl.
        effects.FXPrefabs = new[] { expFx };

        EventCharCollsion touches = Node("EventCharCollsion").AddComponent<EventCharCollsion>();
        touches.fxHit = touches.fxCoin = fx;
        // A second, active squirrelPrefab at the root, below centre at y = -3, separate from the
        // hidden template of the same name under Prefabs.
        Node("squirrelPrefab").AddComponent<BoxCollider2D>().gameObject.transform.position = new Vector3(0f, -3f, 0f);
    }

    static void Ending()
    {
        Node("iScene").AddComponent<iScene>();
        Node("UIStageEnd").AddComponent<UIStageEnd>();
    }
}
