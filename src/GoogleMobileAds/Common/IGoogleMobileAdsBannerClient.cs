using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines methods for Google Mobile Ads banner client.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID for the ad.</param>
        /// <param name="adSize">The AdSize defines a size for the ad to appear.</param>
        /// <param name="position">
        /// The position at which to place the banner view, represented as an <see cref="AdPosition"/>.
        /// </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">The AdRequest.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
