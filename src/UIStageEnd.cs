/*
 * On start, records the stage-end screen in analytics and plays the BGM_End track, skipping either
 * call whose singleton is absent.
 */
using UnityEngine;

public class UIStageEnd : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        if (GoogleAnalyticsV3.getInstance() != null)
        {
            GoogleAnalyticsV3.getInstance().LogScreen("UIStageEnd");
        }
        if (AudioToolkitEx.Instance != null)
        {
            AudioToolkitEx.Instance.Play("BGM_End");
        }

	}
	

}
