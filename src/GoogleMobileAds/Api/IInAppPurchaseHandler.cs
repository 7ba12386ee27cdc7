namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines functions and user data to handle In-App purchases via AdMob API.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Gets the android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Called when a purchase is finished.
        /// </summary>
        /// <param name="result">Result.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether sku is a valid purchase.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid purchase the specified sku; otherwise, <c>false</c>.</returns>
        /// <param name="sku">purchase sku.</param>
        bool IsValidPurchase(string sku);
    }
}
