/*
 * Shows Google Mobile Ads banners and interstitials through one client object each. The banner is
 * created at the bottom and loaded on the first ShowBanner call, then only shown or hidden after
 * that. RequestInterstitial destroys any earlier interstitial and loads a fresh one, and
 * ShowInterstitial returns false until that ad has loaded, so it must be called after a request.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsScript : iGoSingleTone<GoogleMobileAdsScript> {

    const string BannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
    const string InterstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    IGoogleMobileAdsBannerClient banner;
    IGoogleMobileAdsInterstitialClient interstitial;

    public void ShowBanner(bool bShow) {
        if (banner == null) {
            banner = new GoogleMobileAdsClient();
            banner.CreateBannerView(BannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
            banner.LoadAd(new AdRequest());
        }

        if (bShow) {
            banner.ShowBannerView();
        } else {
            banner.HideBannerView();
        }
    }

    public void RequestInterstitial() {
        if (interstitial != null) {
            interstitial.DestroyInterstitial();
        }

        interstitial = new GoogleMobileAdsClient();
        interstitial.CreateInterstitialAd(InterstitialAdUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    /// <summary>
    /// Shows the interstitial and returns true once it has loaded.
    /// </summary>
    public bool ShowInterstitial() {
        if (interstitial == null || interstitial.IsLoaded() == false) {
            return false;
        }

        interstitial.ShowInterstitial();
        return true;
    }
}
