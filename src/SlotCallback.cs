using System.Collections;
using UnityEngine;
using norrivel;

/// <summary>
/// Hands the slot machine's events on to the game's effects, levels and free spins.
/// </summary>
public class SlotCallback : iGoSingleTone<SlotCallback> {

    Slot slot;

    IEnumerator Start() {
        GlobalUserDefine.Reset();

        slot = GameObject.FindGameObjectWithTag("SlotMachine").GetComponent<Slot>();
        slot.OnSpinInsufficentCredits += OnSpinInsufficentCredits;
        slot.OnBetChanged += OnBetChanged;

        EventCharCtrl charCtrl = iGoSingleTone<EventCharCtrl>.Instance;
        charCtrl.LoadCharacter();
        iGoSingleTone<SkinGroup>.Instance.ChangeSkin(SkinGroup.SkinType.Start);

        while (charCtrl.ani_knight == null) {
            yield return null;
        }
        charCtrl.Play(EventCharCtrl.EventType.Start);
    }

    public void ClickSpinButton() {
        slot.spin(GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin);
    }

    public void OnButtonCreditBuy() {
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
}
