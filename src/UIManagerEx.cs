/*
 * Adds ads to the scene manager. After each scene change it stops event characters, then either
 * shows an interstitial when returning to the intro from another scene or hides the banner;
 * leaving the menu also shows an interstitial.
 */
using UnityEngine;

public class UIManagerEx : iUIManager {
    void HideAdMob() {
        if(iGoSingleTone<GoogleMobileAdsScript>.Instance != null ) {
            iGoSingleTone<GoogleMobileAdsScript>.Instance.ShowBanner(false);
        }
    }

    /// <summary>
    /// For an interstitial, requests one and polls once per frame until ShowInterstitial reports it
    /// was shown; the banner case just shows the banner.
    /// </summary>
    System.Collections.IEnumerator ShowAdMob(string caller = "banner", bool banner = true) {
        Debug.Log("[LOG] ShowAdMob - " + caller + "(" + banner + ")");

        if (iGoSingleTone<GoogleMobileAdsScript>.Instance != null) {
            if (banner) {
                iGoSingleTone<GoogleMobileAdsScript>.Instance.ShowBanner(true);
            } else {
                if (GoogleAnalyticsV3.getInstance() != null) {
                    GoogleAnalyticsV3.getInstance().LogScreen("ShowAdMob - " + caller);
                }

                iGoSingleTone<GoogleMobileAdsScript>.Instance.RequestInterstitial();
                while (true) {
                    if (iGoSingleTone<GoogleMobileAdsScript>.Instance.ShowInterstitial()) {
                        break;
                    }

                    yield return null;
                }
            }
        }        
    }

    public override void ChangeScene(iUIManager.SceneList scene) {
        base.ChangeScene(scene);
        
        if(iGoSingleTone<EventCharCtrl>.Instance != null) {
            iGoSingleTone<EventCharCtrl>.Instance.StopAll();
        }

        // A previous scene of none means there was no earlier scene, so the first intro load gets
        // no interstitial.
        if (scene == SceneList.scene_intro && Oldcene != iUIManager.SceneList.none) {
            StartCoroutine(ShowAdMob("play", false));
        } else {
            HideAdMob();
        }
    }

    public override void OnCompleteChangeScene(iScene scene) {
        Debug.Log("[LOG] CompleteChangeScene:" + scene.name);
    }

    public override void OnExitMenu() {
        StartCoroutine(ShowAdMob("OnExitMenu", false)); 
    }
}
