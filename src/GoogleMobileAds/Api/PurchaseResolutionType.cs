namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of an in app purchase that the DefaultInAppPurchaseProcessor recieves.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is first and therefore the default value of an unset resolution.
        /// </summary>
        Failure,

        Success,

        Cancelled,

        InvalidProduct
    }
}
