namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Base ad listener interface that defines callbacks for ad events.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad request has successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        /// <param name="message">The string that addresses the cause of the failure.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to return to the application.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad closes an overlay that covered the screen.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the application, such as opening the user's
        /// browser on a click.
        /// </summary>
        void FireAdLeftApplication();
    }
}
