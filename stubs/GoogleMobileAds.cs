// Stand-in for the Google Mobile Ads plugin: AdSize and AdRequest, and an interstitial client that
// reaches no ad network. It loads at once and prints a line when shown. No purchase is ever made or
// granted.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}

namespace GoogleMobileAds.Common
{
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;
        IInAppPurchaseListener purchaseListener;
        string androidPublicKey;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = adUnitId != null;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (loaded)
            {
                System.Console.WriteLine("Google interstitial shown: " + adUnitId);
                loaded = false;
            }
        }

        public void DestroyInterstitial()
        {
            adUnitId = null;
            loaded = false;
        }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
        {
            purchaseListener = listener;
            this.androidPublicKey = androidPublicKey;
        }
    }
}
