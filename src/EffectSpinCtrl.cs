/*
 * On destruction, fires the HUD level event and plays the "GetExp" sound, skipping each missing
 * singleton.
 */
using UnityEngine;

public class EffectSpinCtrl : MonoBehaviour {

	void OnDestroy(){
		if( iGoSingleTone<UIEventHUD>.Instance != null ) iGoSingleTone<UIEventHUD>.Instance.EventSakeLevel();
		if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("GetExp");
	}	
}
