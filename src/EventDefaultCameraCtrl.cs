/*
 * Singleton camera helper that saves its starting position and scale in Start. It plays short
 * punch shakes along Z or Y after a delay and restores the saved transform when each punch
 * completes. Stop restores the transform and kills running tweens, and the Y shake also plays the
 * "SnapSpin" sound.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class EventDefaultCameraCtrl : iGoSingleTone<EventDefaultCameraCtrl>
{

	private Vector3 SavePos = Vector3.zero;
	private Vector3 SaveScale = Vector3.one;
	// Use this for initialization
	void Start () {
		SavePos = transform.position;
		SaveScale = transform.localScale;
	}
	
	public void Stop()
	{
		// Killing a tween without completing it skips its OnComplete callback, so the reset is
		// done here directly.
		ResetTranform();
		transform.DOKill();
	}
	
	void ResetTranform()
	{
		transform.position = SavePos;
		transform.localScale = SaveScale;
	}
	
	public void OnShakeCameraZ(float delay)
	{
		StartCoroutine("_OnShakeCameraZ",delay);
	}
	
	IEnumerator _OnShakeCameraZ(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Punches 1 unit along Z for 0.1 s; the Y shake below moves only 0.03 units.
		transform.DOPunchPosition(new Vector3(0,0,1),0.1f,10,1f).OnComplete(ResetTranform);
	}
	
	public void OnShakeCameraY(float delay)
	{
		StartCoroutine("_OnShakeCameraY",delay);
	}
	
	IEnumerator _OnShakeCameraY(float delay)
	{
		yield return new WaitForSeconds(delay);
		transform.DOPunchPosition(new Vector3(0,0.03f,0),0.1f,10,1f).OnComplete(ResetTranform);
		if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("SnapSpin");
	}
	
	public void OnShakeRunCamera()
	{
	}
}
