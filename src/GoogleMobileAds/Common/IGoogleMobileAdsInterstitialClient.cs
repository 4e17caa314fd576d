namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for Unity to communicate to the Google Mobile Ads plugin to show Interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an Interstitial ad. An instance of GADInterstitial
        void CreateInterstitialAd(string adUnitId);

        // Sends a request to load an ad for the current Interstitial ad object.
        // `request` is an instance of GADRequest
        void LoadAd(AdRequest request);

        // Determines if the Interstitial ad has loaded.
        // Returns an instance of ad loaded.
        bool IsLoaded();

        // Present the Interstitial ad on the app view controller.
        void ShowInterstitial();

        // Destroys the interstitial object.
        void DestroyInterstitial();

        /// <summary>
        /// Registers the purchase listener and key that interstitials use for in-app purchase
        /// offers. The other methods cover creating, loading, checking, showing and destroying one
        /// interstitial.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
