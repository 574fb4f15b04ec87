/*
 * Plays a slot-style number reveal. StartMegaNumber restarts the _StartMegaNumber coroutine, which
 * shows _Root and flickers random four-digit values on labelNumber while a looping sound plays. It
 * then shows the real amount with a punch effect, a stop sound and an elastic scale-up, and hides
 * _Root two seconds later. Restart cancels a run in progress, stops the loop and hides _Root, and
 * Start calls it so the panel begins hidden.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

public class EventMegaNumberCtrl : iGoSingleTone<EventMegaNumberCtrl> {

    public GameObject _Root;
    public UILabel labelNumber;
    public GameObject fxPunch;

    void Start() {
        // 긴급조치
        Restart();
    }

    // 코루틴 초기화
    public void Restart() {

        // Stopping by string name works here because StartMegaNumber starts the coroutine with the
        // same string name.
        StopCoroutine("_StartMegaNumber");

        if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
            iGoSingleTone<AudioToolkitEx>.Instance.Stop("EventMegaCoin1");
        }

        if (_Root != null) {
            _Root.SetActive(false);
        }
    }

    // 메가넘버 시작
    public void StartMegaNumber(int won) {

        // Stopping first makes a second call restart the reveal instead of running two reveals
        // that fight over the label.
        StopCoroutine("_StartMegaNumber");
        StartCoroutine("_StartMegaNumber", won);
    }
    
    public IEnumerator _StartMegaNumber(int won) {
        
       _Root.SetActive(true);

        // 스케일 초기화
        labelNumber.transform.DOKill(false);
        // This undoes the 1.2 scale left by a previous run, so each reveal grows from normal size.
        labelNumber.transform.localScale = Vector3.one;

        // 돌아가는 소리
        if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
            iGoSingleTone<AudioToolkitEx>.Instance.Play("EventMegaCoin1");
        }

        // The label shows 50 random values from 1000 to 9998 (the upper bound is exclusive), 0.02
        // seconds apart, for about one second of spinning.
        int nCount = 50;
        while (nCount > 0) {
            
            // 돌아가는 숫자
            labelNumber.text = UnityEngine.Random.Range(1000, 9999).ToString();

            nCount -= 1;
            yield return new WaitForSeconds(0.02f);
        }

        // fx
        if (fxPunch != null) {
            // The copy is destroyed after 2 seconds, so repeated reveals don't pile up instances.
            GameObject go = Instantiate(fxPunch) as GameObject;
            Destroy(go, 2);
        }

        // 멈추는 소리
        if (iGoSingleTone<AudioToolkitEx>.Instance != null) {
            iGoSingleTone<AudioToolkitEx>.Instance.Stop("EventMegaCoin1");
            iGoSingleTone<AudioToolkitEx>.Instance.Play("EventMegaCoin2");
        }

        // 확인문구
        labelNumber.text = won.ToString();

        // OutElastic overshoots and settles at 1.2 on x and y over one second, while z stays 1.
        labelNumber.transform.DOScale(new Vector3(1.2f, 1.2f, 1.0f), 1f).SetEase(Ease.OutElastic);


        yield return new WaitForSeconds(2f);

        // End
        _Root.SetActive(false);
    }

}
