// The ads plugin's interstitial, missing here: it gets its client from the factory and works
// through it.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : IAdListener
    {
        readonly IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public bool IsLoaded() => client.IsLoaded();

        public void Show() => client.ShowInterstitial();

        /// <summary>
        /// These do nothing here, so the ad's events never reach the game, while the plugin raises
        /// them from these calls.
        /// </summary>
        void IAdListener.FireAdLoaded() { }

        void IAdListener.FireAdFailedToLoad(string message) { }

        void IAdListener.FireAdOpened() { }

        void IAdListener.FireAdClosing() { }

        void IAdListener.FireAdClosed() { }

        void IAdListener.FireAdLeftApplication() { }
    }
}
