// Plain stand-in for the ad network's banner: nothing in the game makes a banner, so it only exists.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        public AndroidBannerClient(IAdListener listener) { }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void ShowBannerView() { }

        public void HideBannerView() { }

        public void DestroyBannerView() { }
    }
}
