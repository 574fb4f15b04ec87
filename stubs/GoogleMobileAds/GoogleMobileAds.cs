// Stand-in for the Google Mobile Ads plug-in's types and its ad service: one client that keeps
// the state of a banner or an interstitial.
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
    }
}

namespace GoogleMobileAds
{
    using GoogleMobileAds.Api;

    internal class GoogleMobileAdsClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        /// <summary>
        /// Counts as loaded at once, while the real SDK loads over the network and IsLoaded turns
        /// true only when an ad arrives.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = adUnitId != null; }
        public bool IsLoaded() { return loaded; }
        public void ShowBannerView() { Debug.Log("[AdMob] banner shown"); }
        public void HideBannerView() { Debug.Log("[AdMob] banner hidden"); }
        public void ShowInterstitial() { Debug.Log("[AdMob] interstitial shown"); }
        public void DestroyBannerView() { Destroy(); }
        public void DestroyInterstitial() { Destroy(); }

        void Destroy()
        {
            adUnitId = null;
            loaded = false;
        }
    }
}
