/*
 * Initialises Unity Ads when the object starts and offers ViewAD, which shows an ad only if one is
 * ready; otherwise the call does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : iGoSingleTone<UnityAds> {
	public UnityAds()
	{}
	// Use this for initialization
	void Start()
    {       
        // The second argument turns test mode off.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
    public void ViewAD() {
        if (Advertisement.isReady())
        {
            ShowOptions options = new ShowOptions();
            options.pause = false;
            // The callback only logs: every result is logged once, and a Finished result is logged
            // a second time with a prefix.
            options.resultCallback = result => {
                Debug.Log (result.ToString());
                if (result == ShowResult.Finished)
                {
                    Debug.Log("ViewAD. result: " + result.ToString());
                }
            };
            Advertisement.Show(null, options);
        }
    }
}
