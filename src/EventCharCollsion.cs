/*
 * Turns mouse or touch input into game events each frame by raycasting from the main camera. A
 * fresh press that hits an object named "squirrelPrefab" plays the Hit event and spawns the hit
 * effect at the contact point. Holding the button over a symbol with hit count left spends one
 * count, plays the Coin event, punch-scales the symbol and spawns the coin effect at the symbol's
 * position. Both effects are rotated -90 degrees on X and destroyed after three seconds.
 */
using UnityEngine;

public class EventCharCollsion : MonoBehaviour
{
	public GameObject fxHit;
	public GameObject fxCoin;
	

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                GameObject go = hit.collider.gameObject;
                if( go != null )
                {
					if( go.name.Equals("squirrelPrefab") ){
						if( iGoSingleTone<EventCharCtrl>.Instance != null ) iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.Hit);
						
						if( fxHit != null )
						{
							GameObject goObj = Instantiate(fxHit,hit.point,Quaternion.identity) as GameObject;
							goObj.transform.localEulerAngles = new Vector3(-90,0,0);
							Destroy(goObj,3.0f);
						}
					}
                }
            }
        }

		// This runs on every frame the button is held, not only on the press frame. A pointer
		// resting on one symbol therefore spends one CurHitCount per frame until the count reaches
		// zero.
		if( Camera.main && Input.GetMouseButton(0) ){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				GameObject go = hit.collider.gameObject;
				if( go != null && fxCoin != null ){
					SlotSymbolCtrl symbol = go.GetComponent<SlotSymbolCtrl>();
					if( symbol != null && symbol.CurHitCount > 0 ){
						symbol.CurHitCount--;
						iGoSingleTone<EventCharCtrl>.Instance.Play(EventCharCtrl.EventType.Coin);
						symbol.Play(SlotSymbolCtrl.SymbolEvent.PunchScale);
						GameObject goObj = Instantiate(fxCoin,hit.collider.transform.position,Quaternion.identity) as GameObject;
						goObj.transform.localEulerAngles = new Vector3(-90,0,0);
						Destroy(goObj,3.0f);
					}
				}
			}
		}
    }
}
