using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines methods for Google Mobile Ads interstitial client.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">The request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines whether interstitial is loaded.
        /// </summary>
        /// <returns>true if interstitial is loaded; otherwise, false.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the native implementation of IInAppPurchaseListener.
        /// </summary>
        /// <param name="listener">Listener.</param>
        /// <param name="androidPublicKey">Android public key.</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
