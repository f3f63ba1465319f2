namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id.
        /// 
        /// Note: For Google Play this field contains the productId. For iOS
        ///       the field represents the product sku, bundle.id, and contains
        ///       an optional bundle.id as a suffix.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records that the result of the in-app purchase has been processed
        /// and can now be finalized.
        /// </summary>
        /// <param name="resolution">The resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
