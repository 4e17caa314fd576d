/*
 * Callbacks handed to SetInAppPurchaseParams along with an Android public key; they mirror
 * IInAppPurchaseHandler's finish and SKU-check methods.
 */
using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    // Ad callback events.
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
