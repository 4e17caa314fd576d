using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is implmentated by GoogleMobileAds to provide an object to
    // request and display banner ads.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view object.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Sends a request to load an ad into the `GADBannerView`.
        void LoadAd(AdRequest request);

        // Show the banner view object on the UI view object.
        void ShowBannerView();

        // Hides the banner view from the UI view object.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
