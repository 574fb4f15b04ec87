/*
 * Shakes the UI camera's transform with DOTween punches and puts it back at the position and scale
 * captured in Start. Each shake waits its delay in a coroutine, punches once and resets when the
 * tween completes. Stop cancels pending shakes, restores the saved transform and kills running
 * tweens.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class EventUICameraCtrl : iGoSingleTone<EventUICameraCtrl> {


    void Start() {
        // These are captured only here, so every reset returns to the startup transform.
        SavePos = transform.position;
        SaveScale = transform.localScale;
    }


    public void Stop() {
        StopCoroutine("_OnShakeCameraX");
        StopCoroutine("_OnShakeCameraY");
        ResetTranform();
        // Killing without completing skips the tweens' OnComplete reset, which is why
        // ResetTranform is called explicitly above.
        transform.DOKill(false);
    }

    /// <summary>
    /// 카메라 흔들기용 데이터
    /// </summary>
    Vector3 SavePos = Vector3.zero;
    Vector3 SaveScale = Vector3.one;

    void ResetTranform() {
        transform.position = SavePos;
        transform.localScale = SaveScale;
    }

    public void OnShakeCameraX(float delay) {
        StartCoroutine("_OnShakeCameraX", delay);
    }

    // 지진처럼 흔들기 구!(플레이)
    IEnumerator _OnShakeCameraX(float delay) {
        yield return new WaitForSeconds(delay);

        // The punch moves one unit on x for 0.1 seconds with 10 vibrations and elasticity 1.
        transform.DOPunchPosition(new Vector3(-1f, 0f, 0f), 0.1f, 10, 1f, false).OnComplete(ResetTranform);
    }

    // 지진처럼 흔들기 뉴
    public void OnShakeCameraY(float delay) {

        StartCoroutine("_OnShakeCameraY", delay);
    }

    // 지진처럼 흔들기 구!(플레이)
    IEnumerator _OnShakeCameraY(float delay) {
        yield return new WaitForSeconds(delay);

        // The vertical punch is much smaller (0.03 units), and this shake also plays the SnapSpin
        // sound.
        transform.DOPunchPosition(new Vector3(0f, 0.03f, 0f), 0.1f, 10, 1f, false).OnComplete(ResetTranform);

        if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
            iGoSingleTone<AudioToolkitEx>.Instance.Play("SnapSpin");
        }
    }

    public void OnShakeRunCamera() {
    }
}
