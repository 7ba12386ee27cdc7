namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines functions and user data for manually completing In-App purchases through the Google Mobile Ads Plugin.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
