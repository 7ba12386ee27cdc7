// Plain stand-in for the ad network: an interstitial counts as loaded once an ad was requested,
// and showing it prints one line naming the ad unit.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public AndroidInterstitialClient(IAdListener listener) { }

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void ShowInterstitial() => Console.WriteLine("interstitial shown: " + adUnitId);

        public void DestroyInterstitial() => loaded = false;

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) { }
    }
}
