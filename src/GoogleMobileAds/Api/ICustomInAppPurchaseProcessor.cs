namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Callback for processing custom in app purchases.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a custom in app purchase.
        /// </summary>
        /// <param name="purchase">The custom InAppPurchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
