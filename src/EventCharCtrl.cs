/*
 * Drives the slot machine's character and event presentation as a singleton. Play branches on an
 * EventType to run the character's animations, sounds, text panels, DOTween effects and analytics
 * events, and records the type in Cur_Type. LoadCharacter removes the current character and queues
 * a download of the selected one. CompleteDownloadCharacter makes the downloaded object's animator
 * manager the new ani_knight that Play drives. Stop hides the panels, texts, wizard and level-up
 * object and shows the character again, and StopAll also restarts three other event singletons.
 * The LevelUp_Stop case commits a level up, saves it, and may queue a scene change or open message
 * boxes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// Deriving from iGoSingleTone lets other scripts reach this controller through
/// iGoSingleTone&lt;EventCharCtrl&gt;.Instance, as EventCharCollsion does.
/// </summary>
public class EventCharCtrl : iGoSingleTone<EventCharCtrl> {
	
	public GameObject goBlackPanelWin;
	public GameObject goPanelBackFront;
	public GameObject goPanelBackBack;
	public GameObject goFxWin1;
	public GameObject goFxWin_Sword;
	
	/// <summary>
	/// Play indexes this array: element 0 is the FiveOfKind text, 1 the FreeSpin text and 2 the
	/// MegaWin text. It needs at least three entries before those cases run.
	/// </summary>
	public GameObject[] goText;
	public GameObject goTextBackground;
	
	/// <summary>
	/// Holds whichever character is loaded, whatever its type. LoadCharacter destroys it, and
	/// CompleteDownloadCharacter assigns its replacement.
	/// </summary>
	public iAnimatorEventMng ani_knight;
	public iAnimatorEventMng ani_wizard;
	
	public GameObject goEvent_levelup;
	public GameObject goFxLevelUP;
	
	/// <summary>
	/// Values match SaveUserInfo.SelectCharacter, and each name becomes part of the bundle path,
	/// e.g. 2 gives "characters/turtle". MAX is 5, the count used for the bounds check, so valid
	/// selections are 0 to 4.
	/// </summary>
	public enum CharacterList{
		dog = 0,
		cat,
		turtle,
		alice,
		knight,
		
		MAX,
	};
	
	public void SetBlackPanelWin(bool bActive){
		if( goBlackPanelWin != null ) goBlackPanelWin.SetActive(bActive);
	}
	
	/// <summary>
	/// Uses the scatter, mega-number and free-mode skin singletons' Instance directly, so all three
	/// must exist when this is called.
	/// </summary>
	public void StopAll(){
		iGoSingleTone<EventScattetCtrl>.Instance.OnScatterAllStop();
		iGoSingleTone<EventMegaNumberCtrl>.Instance.Restart();
		iGoSingleTone<EventFreeModeSkin>.Instance.Restart();
		Stop();
		
		Debug.LogWarning("Restart FX");
	}
	
	public enum EventType{
		none = 0,
		Start,
		Spin,
		Snap,
		Scatter,
		Win,
		WinLoop,
		FiveOfKind,
		MegaWin,
		FreeSpin,
		Hit,
		Coin,
		LevelUp_Start,
		LevelUp_End,
		LevelUp_Stop,
	};
	/// <summary>
	/// Set by Play before it branches, even for types with no branch of their own, such as WinLoop.
	/// Stop resets it to none.
	/// </summary>
	public EventType Cur_Type;
	
	/// <summary>
	/// The game mode is forced to Normal first, so it is reset even when the method returns early
	/// on missing data or a bad selection.
	/// </summary>
	public void LoadCharacter(){
		GlobalUserDefine.s_GameMode = GlobalUserDefine.GameMode.Normal;
		SaveUserInfo data = SaveUserTable.GetData();
		if( data == null ){
			Debug.LogError("Not Define SaveUserTable");
			return;
		}
		
		// The old character is destroyed before the range check. An out-of-range selection
		// therefore leaves ani_knight null, and Play returns early until a character is loaded.
		if( ani_knight != null ){
			Destroy(ani_knight.gameObject);
			ani_knight = null;
		}
		
		if( data.SelectCharacter < 0 || data.SelectCharacter >= (int)CharacterList.MAX ){
			Debug.LogError("Out of Bound SelectCharacter");
			return;
		}
		
		string name = ((CharacterList)data.SelectCharacter).ToString();
		// ani_knight is assigned only in CompleteDownloadCharacter, the callback given here.
		iDownloadMaster.Instance.Add(this.gameObject,"characters/"+name,CompleteDownloadCharacter,null);
	}
	
	public void CompleteDownloadCharacter(iDownload_AssetBundle iDown, object callback)
	{
		// If instantiation yields null, nothing is assigned and ani_knight stays null.
		GameObject goFile = iDown.StreamInstantiate(null);
		if (goFile != null)
		{
			// Parenting keeps the character under this controller. If the object has no
			// iAnimatorEventMng, GetComponent returns null and Play stays disabled.
			goFile.transform.parent = this.transform;
			ani_knight = goFile.GetComponent<iAnimatorEventMng>();
		}
	}
	
	/// <summary>
	/// Returns the scene to its idle look. The character is shown again because the FreeSpin case
	/// hides it in favour of the wizard.
	/// </summary>
	public void Stop(){
		Cur_Type = EventType.none;
		
		if( goPanelBackFront != null ) goPanelBackFront.SetActive(false);
		if( goPanelBackBack != null ) goPanelBackBack.SetActive(false);
		if( goText != null )
		foreach( GameObject go in goText ) go.SetActive(false);
		if( goTextBackground != null ) goTextBackground.SetActive(false);
		if( ani_wizard != null ) ani_wizard.gameObject.SetActive(false);
		if( ani_knight != null ) ani_knight.gameObject.SetActive(true);
		
		if( goEvent_levelup != null ) goEvent_levelup.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Coroutine started by the Win case. With the sword effect it waits 0.4 s, then spawns the win
	/// effect and a sword effect whose height follows FxWinSwordLine: 1 gives y = -1.2, 2 gives
	/// 1.2, and any other value gives 0. Without the sword, only the win effect spawns, and it does
	/// so at once. Each clone is destroyed after 2 s.
	/// </summary>
	public IEnumerator CreateFXWin(bool UsingSwordFx)
	{
		if( UsingSwordFx ){
			yield return new WaitForSeconds(0.4f);
			if( goFxWin1 != null ){
				GameObject go = Instantiate(goFxWin1) as GameObject;
				Destroy(go,2);
			}
			
			if( goFxWin_Sword != null ){
				GameObject go = Instantiate(goFxWin_Sword) as GameObject;
				float y = 0.0f;
				if( GlobalUserDefine.FxWinSwordLine == 1 ) y = -1.2f;
				else if( GlobalUserDefine.FxWinSwordLine == 2 ) y = 1.2f;
				go.transform.position = new Vector3(0,y,0);
				Destroy(go,2);
			}
		}else{
			if( goFxWin1 != null ){
				GameObject go = Instantiate(goFxWin1) as GameObject;
				Destroy(go,2);
			}
		}
		
		// The win sound and HUD shake therefore come 1.4 s after the start with the sword effect,
		// and 1.0 s after without it.
		yield return new WaitForSeconds(1.0f);
		
		if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("WonNormal2");
		if( iGoSingleTone<UIEventHUD>.Instance != null ) iGoSingleTone<UIEventHUD>.Instance.EventShakeWin();
	}
	
	/// <summary>
	/// Does nothing, and leaves Cur_Type unchanged, unless the panels, text array, wizard,
	/// character and level-up object are all assigned. This also makes it a no-op while no
	/// character is loaded. withEffect is read only by the Win case.
	/// </summary>
	public void Play(EventType type,bool withEffect = true)
	{
		if( goPanelBackFront == null || goPanelBackBack == null || goText == null || ani_wizard == null || ani_knight == null || goEvent_levelup == null ){
			return;
		}
		
		Cur_Type = type;
		
		GameObject cur = null;
		// Starting scale for the MegaWin and FreeSpin texts: 0.6 on X and Y, unchanged on Z.
		Vector3 scale_init = new Vector3(0.6f,0.6f,1.0f);
		// Resting position of the FreeSpin text. The text starts 10 units lower, at y = -9.8, and
		// rises to y = 0.2 over 2 s after a 0.7 s delay.
		Vector3 freeSpinText_init = new Vector3(0,0.2f,-2);
		
		if( type == EventType.Start ){
			ani_knight.gameObject.SetActive(true);
			ani_knight.anim.Play("Idle",0,0);
			
			// Start sends credits, level and total bet as three separate analytics events, each
			// reading SaveUserTable again.
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Start.TotalCredits")
				                                           .SetEventValue(SaveUserTable.GetData().TotalCredits));
				
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Start.Level")
				                                           .SetEventValue(SaveUserTable.GetData().Level));
				
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Start.TotalBet")
				                                           .SetEventValue(SaveUserTable.GetData().TotalBet));
			}
			
		}else if( type == EventType.Spin ){
			// Free spins make the character run; normal spins make it walk.
			if( GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin ){
				ani_knight.anim.Play("Run",0,0);
			}else{
				ani_knight.anim.Play("Walk",0,0);
			}
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Spin")
				                                           );
			}
		}else if( type == EventType.Snap ){
			// In free spin mode Snap does nothing at all, so the Run animation started by Spin
			// keeps playing and no event is logged.
			if( GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin ){
			}else{
				ani_knight.anim.Play("Idle",0,0);
				
				if( GoogleAnalyticsV3.getInstance() != null ){
					GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
					                                           .SetEventCategory("Event")
					                                           .SetEventAction("EventType.Snap")
					                                           );
				}
			}
			
		}else if( type == EventType.Scatter ){

			ani_knight.anim.Play("Run",0,0);
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Scatter")
				                                           );
			}
		}else if( type == EventType.Win ){
			
			// A free-spin win only shakes the HUD and plays a sound; the character animation and
			// win effects are left alone.
			if( GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.FreeSpin ){
				if( iGoSingleTone<UIEventHUD>.Instance != null ) iGoSingleTone<UIEventHUD>.Instance.EventShakeWin();
				if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("Won");
			}else{
				// Only the knight with withEffect true gets the sword effect, a camera shake 0.4 s
				// later and Attack01. Every other case, including the knight with withEffect
				// false, uses Attack02 and the plain effect, with a per-character sound chosen
				// below.
				if( withEffect && SaveUserTable.GetData().SelectCharacter == (int)CharacterList.knight ){
					StartCoroutine(CreateFXWin(true));
					if( iGoSingleTone<EventUICameraCtrl>.Instance != null ) iGoSingleTone<EventUICameraCtrl>.Instance.OnShakeCameraX(0.4f);
					
					ani_knight.anim.Play("Attack01",0,0);
					
					if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("Attack");
				}else{
					StartCoroutine(CreateFXWin(false));
					ani_knight.anim.Play("Attack02",0,0);
					
					if( iGoSingleTone<AudioToolkitEx>.Instance != null ){
						if( SaveUserTable.GetData().SelectCharacter == (int)CharacterList.knight ){
							iGoSingleTone<AudioToolkitEx>.Instance.Play("Attack");
						}else if( SaveUserTable.GetData().SelectCharacter == (int)CharacterList.cat ){
							iGoSingleTone<AudioToolkitEx>.Instance.Play("Animals_cat");
						}else if( SaveUserTable.GetData().SelectCharacter == (int)CharacterList.turtle ){
							iGoSingleTone<AudioToolkitEx>.Instance.Play("Animals_turtle");
						}else if( SaveUserTable.GetData().SelectCharacter == (int)CharacterList.alice ){
							iGoSingleTone<AudioToolkitEx>.Instance.Play("Animals_owl");
						}else if( SaveUserTable.GetData().SelectCharacter == (int)CharacterList.dog ){
							iGoSingleTone<AudioToolkitEx>.Instance.Play("Animals_dog");
						}
					}
				}
			}
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Win")
				                                           );
			}
		}else if( type == EventType.WinLoop ){
			
		}else if( type == EventType.Hit ){
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("EventHit");
			
			ani_knight.anim.Play("Hit",0,0);
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Hit")
				                                           );
			}
		}else if( type == EventType.Coin ){
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("TouchSymbol");
			
			// Each coin tap deposits a fixed 2 credits and increments the touch counter. The same
			// 2 is sent as the analytics event value.
			int addCredits = 2;
			iGoSingleTone<SlotCallback>.Instance.GetCredits().depositCredits(addCredits);
			SaveUserTable.GetData().Debug_TotalTouchRewardCoinSymbol++;
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.Coin")
				                                           .SetEventValue(addCredits)
				                                           );
			}
			
		}else if( type == EventType.FiveOfKind ){
			
			if( goTextBackground != null ) goTextBackground.SetActive(true);
			goPanelBackFront.SetActive(true);
			// Shows the FiveOfKind text and, starting from zero rotation, turns it -720 degrees on
			// its local Z axis over 2 s, which is two full turns.
			cur = goText[0];
			cur.SetActive(true);
			
			cur.transform.eulerAngles = Vector3.zero;
			cur.transform.DORotate(new Vector3(0,0,-720),2f,RotateMode.LocalAxisAdd).SetDelay(0);
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("Fiveof");
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.FiveOfKind")
				                                           );
			}
			
		}else if( type == EventType.MegaWin ){
			
			if( goTextBackground != null ) goTextBackground.SetActive(true);
			goPanelBackFront.SetActive(true);
			cur = goText[2];
			cur.SetActive(true);
			
			cur.transform.localScale = scale_init;
			cur.transform.eulerAngles = Vector3.zero;
			// Punches the rotation by up to 20 degrees on Z for 0.6 s, with vibrato 10 and
			// elasticity 1, and the text settles back at zero rotation.
			cur.transform.DOPunchRotation(new Vector3(0,0,20),0.6f,10,1.0f);
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("Fiveof");
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("MegaWin");
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.MegaWin")
				                                           );
			}
			
		}else if( type == EventType.FreeSpin ){
			 
			// FreeSpin replaces the character with the wizard until Stop shows the character
			// again.
			ani_knight.gameObject.SetActive(false);
			ani_wizard.gameObject.SetActive(true);
			
			ani_wizard.anim.Play("Potion_Spell",0,0);
			goPanelBackFront.SetActive(true);
			cur = goText[1];
			cur.SetActive(true);
			
			cur.transform.eulerAngles = Vector3.zero;
			cur.transform.localScale = scale_init;
			cur.transform.position = new Vector3(freeSpinText_init.x,freeSpinText_init.y-10,freeSpinText_init.z);
			cur.transform.DOMoveY(freeSpinText_init.y,2f).SetDelay(0.7f);
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("FreeSpin1");
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("FreeSpin2");
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.FreeSpin")
				                                           );
			}
			
		}else if( type == EventType.LevelUp_Start ){
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("LevelUp_Start");
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("DragonCrow");
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("DragonFire");
			// LevelUp_Start only plays the three sounds and shows the back panel. LevelUp_End adds
			// the effect, the level-up object and the character animation.
			goPanelBackBack.SetActive(true);
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.LevelUp_Start")
				                                           );
			}
			
		}else if( type == EventType.LevelUp_End ){
			if( goFxLevelUP != null )
			{
				
				GameObject go = Instantiate(goFxLevelUP) as GameObject;
				Destroy(go,4);
			}
			
			// The level-up effect clone lasts 4 s, while this object stays active until Stop hides
			// it.
			goEvent_levelup.gameObject.SetActive(true);
			
			if( iGoSingleTone<AudioToolkitEx>.Instance != null ) iGoSingleTone<AudioToolkitEx>.Instance.Play("LevelUp_End");
			ani_knight.anim.Play("LevelUp",0,0);
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.LevelUp_End")
				                                           );
			}
			
		}else if( type == EventType.LevelUp_Stop ){
			// LevelUp_Stop commits the level. It clears LevelUpMode, resets experience to 0,
			// increments Level and saves, all before any scene change or message box.
			GlobalUserDefine.LevelUpMode = false;
			SaveUserTable.GetData().CurExp = 0;
			SaveUserTable.GetData().Level++;
			
			iGoSingleTone<SlotCallback>.Instance.SaveSlotMachine();
			Debug.LogWarning("Level Up:"+SaveUserTable.GetData().Level);
			
			// Reaching MaxLevel queues the ending scene and stops this object's coroutines, such
			// as a pending CreateFXWin. The rest of the case still runs, including the message box
			// checks.
			if( SaveUserTable.GetData().Level == norrivel.LevelTable.MaxLevel ){
				iUIManager.s_gotoScene = iUIManager.SceneList.stage_ending;
				StopAllCoroutines();
			}
			
			// Stop also resets Cur_Type to none, overwriting the LevelUp_Stop value set at the top
			// of Play.
			Stop();
			
			if( GoogleAnalyticsV3.getInstance() != null ){
				GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
				                                           .SetEventCategory("Event")
				                                           .SetEventAction("EventType.LevelUp_Stop")
				                                           .SetEventValue(SaveUserTable.GetData().Level)
				                                           );
			}
			
			// LEVEL_JUMP01 to LEVEL_JUMP03 log their screen name and mark a new machine.
			// LEVEL_JUMP04 only logs its name. Any other level logs "LEVEL_JUMP_MAX" followed by
			// the level, e.g. "LEVEL_JUMP_MAX7".
			bool bNewMachine = false;
			if(	 SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_JUMP01 ){
				if( GoogleAnalyticsV3.getInstance() != null ){
					GoogleAnalyticsV3.getInstance().LogScreen("LEVEL_JUMP01");
				}
				bNewMachine = true;
			}else if( SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_JUMP02 ){
				if( GoogleAnalyticsV3.getInstance() != null ){
					GoogleAnalyticsV3.getInstance().LogScreen("LEVEL_JUMP02");
				}
				bNewMachine = true;
			}else if( SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_JUMP03 ){
				if( GoogleAnalyticsV3.getInstance() != null ){
					GoogleAnalyticsV3.getInstance().LogScreen("LEVEL_JUMP03");
				}
				bNewMachine = true;
			}else if( SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_JUMP04 ){
				if( GoogleAnalyticsV3.getInstance() != null ){
					GoogleAnalyticsV3.getInstance().LogScreen("LEVEL_JUMP04");
				}
			}else{
				if( GoogleAnalyticsV3.getInstance() != null ){
					GoogleAnalyticsV3.getInstance().LogScreen("LEVEL_JUMP_MAX"+SaveUserTable.GetData().Level);
				}
			}
			
			// Auto spin is turned off before the new-machine box opens. Confirming calls
			// OnButtonNewMachine.
			if( bNewMachine ){
				GlobalUserDefine.s_IsAutoSpin = false;
				if( iSystemUI.Instance != null ){
					iSystemUI.Instance.SetButtonText(LocalizationTable.text("MSG_007"));
					iSystemUI.Instance.OpenMessageBox(LocalizationTable.text("MSG_006"),true,OnButtonNewMachine);
				}
			}
			
			// The rating prompt is considered only at the three LEVEL_LIKE levels.
			bool bLikeMessageBox = false;
			if( SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_LIKE01 ){
				bLikeMessageBox = true;
			}else if( SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_LIKE02 ){
				bLikeMessageBox = true;
			}else if( SaveUserTable.GetData().Level == GlobalUserDefine.LEVEL_LIKE03 ){
				bLikeMessageBox = true;
			}
			
			// The prompt opens only in Normal game mode and also turns auto spin off. Confirming
			// opens the store page, and cancelling does nothing.
			if( bLikeMessageBox == true && GlobalUserDefine.s_GameMode == GlobalUserDefine.GameMode.Normal ){
				GlobalUserDefine.s_IsAutoSpin = false;
				if( iSystemUI.Instance != null ){
					iSystemUI.Instance.SetButtonText(LocalizationTable.text("MSG_009"),LocalizationTable.text("MSG_010"));
					iSystemUI.Instance.OpenMessageBox(LocalizationTable.text("MSG_008"),false,OnButtonLikeGame,OnButtonLikeGameCancel);
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Opens the store page held in GlobalUserDefine.url_market_google.
	/// </summary>
	public void OnButtonLikeGame(){
		Debug.LogError("OnButtonLikeGame");
		Application.OpenURL(GlobalUserDefine.url_market_google);
	}
	
	public void OnButtonLikeGameCancel(){
		
	}
	
	
	/// <summary>
	/// Only sets the pending scene to scene_intro, the same way the max-level case queues
	/// stage_ending.
	/// </summary>
	public void OnButtonNewMachine(){
		iUIManager.s_gotoScene = iUIManager.SceneList.scene_intro;
	}
}
