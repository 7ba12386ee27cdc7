using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines callback methods necessary to use IInAppPurchaseHandler.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Passes the result to the IInAppPurchaseHandler implementation.
        /// </summary>
        /// <param name="result">Purchase result.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the sku is a valid purchase.
        /// </summary>
        /// <returns><c>true</c> if is valid purchase the specified sku; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Product Key.</param>
        bool FireIsValidPurchase(string sku);
    }
}
