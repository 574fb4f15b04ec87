/*
 * Switches the slot between its normal skin and its free-spin skin. ChangeSkin picks a case from
 * SkinType and may stop the camera shake and start a white fade. It then uses Invoke to schedule
 * ChangeSkinNormal or ChangeSkinFreeSpin after fDelay seconds. Those two methods toggle SkinNormal
 * and the free-mode skin in opposite directions.
 */
using UnityEngine;

public class SkinGroup : iGoSingleTone<SkinGroup> {

    public GameObject SkinNormal;
    
    public enum SkinType {
        Start,
        Normal,
        FreeSpin,
    }

    void Start() {
        if (!SkinNormal) {
            Debug.LogError("Not Define GameObject:SkinGroup");
            Debug.Break();
        }
    }

    /// <summary>
    /// Invoke finds these private methods by name, so renaming them breaks ChangeSkin without any
    /// compile error.
    /// </summary>
    void ChangeSkinNormal() {

        if (SkinNormal != null) {
            SkinNormal.SetActive(true);
        }

        if (iGoSingleTone<EventFreeModeSkin>.Instance != null) {
            iGoSingleTone<EventFreeModeSkin>.Instance.SetActiveSkin(false);
        }
    }

    void ChangeSkinFreeSpin() {

        if (SkinNormal != null) {
            SkinNormal.SetActive(false);
        }

        if (iGoSingleTone<EventFreeModeSkin>.Instance != null) {
            iGoSingleTone<EventFreeModeSkin>.Instance.SetActiveSkin(true);
        }
    }

    public void ChangeSkin(SkinType type, float fDelay = 0f) {

        switch (type) {
            // Start swaps skins with no fade and no camera stop.
            case SkinType.Start:
                Invoke("ChangeSkinNormal", fDelay);
                break;
            case SkinType.Normal:
                if (iGoSingleTone<EventUICameraCtrl>.Instance != null) {
                    iGoSingleTone<EventUICameraCtrl>.Instance.Stop();
                }
                // Normal and FreeSpin start a white fade before scheduling the swap, and fDelay
                // lets the caller time the swap against that fade.
                iCameraFade.StartAlphaFade(Color.white, true, 1f);
                Invoke("ChangeSkinNormal", fDelay);
                break;
            case SkinType.FreeSpin:
                if (iGoSingleTone<EventUICameraCtrl>.Instance != null) {
                    iGoSingleTone<EventUICameraCtrl>.Instance.OnShakeRunCamera();
                }
                iCameraFade.StartAlphaFade(Color.white, true, 2f);
                Invoke("ChangeSkinFreeSpin", fDelay);
                break;
        }
    }
}
