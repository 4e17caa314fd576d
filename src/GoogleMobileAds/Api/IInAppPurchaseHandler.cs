/*
 * App-side contract that supplies an Android public key and checks and receives in-app purchases.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        string AndroidPublicKey { get; }

        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
    }
}
