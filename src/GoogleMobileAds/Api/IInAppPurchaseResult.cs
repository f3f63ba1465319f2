namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes an in app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product id.
        /// 
        /// Note: Android Google Play this field contains the productId. For
        ///       iOS the field represents the product sku, bundle.id, and
        ///       contains an optional bundle.id as a suffix.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase. It is called when the delegate has
        /// finished processing a valid purchase.
        /// </summary>
        void FinishPurchase();
    }
}
