namespace GoogleMobileAds.Common
{
    // Ad callback events.
    internal interface IAdListener
    {
        /// <summary>
        /// Called when the app receives an ad.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">Error message describing the failure.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is in the process of leaving the application.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad has been closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the application (i.e., to go to the
        /// browser).
        /// </summary>
        void FireAdLeftApplication();
    }
}
