/*
 * Shows a scatter-hit effect on one reel at a time and hides it again. OnScatterBegin turns on
 * only the effect for the hit reel, plays the scatter character animation and a drum sound.
 * OnScatterStop and OnScatterAllStop switch effects off.
 */
using UnityEngine;

public class EventScattetCtrl : iGoSingleTone<EventScattetCtrl> {

    // 스켓터 심볼 이펙트 효과
    public GameObject[] fxFreeSpinSlider;


    // 스캐터 보이기
    public void OnScatterBegin(SlotScatterHitData hit) {
        // hit.reel is a zero-based index, and a reel outside the array does nothing at all, not
        // even the sound or animation.
        if (fxFreeSpinSlider != null && hit.reel >= 0 && hit.reel < fxFreeSpinSlider.Length) {

            // 한개만 이펙트를 출력하도록 이펙트를 다 끈다
            for (int i = 0; i < fxFreeSpinSlider.Length; ++i)
                if (fxFreeSpinSlider[i] != null) fxFreeSpinSlider[i].SetActive(false);

            if (fxFreeSpinSlider[hit.reel] != null) fxFreeSpinSlider[hit.reel].SetActive(true);

            if (iGoSingleTone<EventCharCtrl>.Instance != null) {
                iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.Scatter, true);
            }

            // 스캐터 효과음
            if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
                iGoSingleTone<AudioToolkitEx>.Instance.Play("Drum");
            }
        }
    }


    // 스캐터 감추기
    public void OnScatterStop(int reelIndex) {
        if (fxFreeSpinSlider != null) {
            // reelIndex here is one-based, so reel 1 maps to element 0.
            fxFreeSpinSlider[reelIndex - 1].SetActive(false);
        }
    }


    // 스캐터 감추기
    public void OnScatterAllStop() {
        if (fxFreeSpinSlider != null) {
            for (int i = 0; i < fxFreeSpinSlider.Length; ++i) {
                if (fxFreeSpinSlider[i] != null) {
                    fxFreeSpinSlider[i].SetActive(false);
                }
            }
        }
    }
}
