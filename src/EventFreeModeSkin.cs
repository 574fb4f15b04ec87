/*
 * Singleton that toggles the free-mode skin effect object; Restart hides it and pauses the editor
 * when it is unassigned.
 */
using UnityEngine;

public class EventFreeModeSkin : iGoSingleTone<EventFreeModeSkin> {

	public GameObject goSkin;
	public void Restart(){
		if( goSkin == null ){//free mode 에만 붙일 스킨 이펙트
			Debug.LogError("Not Define goSkin");
			Debug.Break();
		}
		
		SetActiveSkin(false);
	}
	
	public void SetActiveSkin(bool bActive){
		if( goSkin != null ) goSkin.SetActive(bActive);
	}
}
