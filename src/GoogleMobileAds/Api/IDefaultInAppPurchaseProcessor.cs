namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Callback for processing default in app purchases. This interface
    /// provides more methods for processing purchases then the base.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a default type in app purchase. This method allows the
        /// the testing of an in app purchase that has been compeleted
        /// </summary>
        /// <param name="result">The result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the specified purchase is valid.
        /// </summary>
        /// <param name="sku">The SKU.</param>
        /// <returns>
        ///   <c>true</c> if the specified purchase is valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets AndroidPublicKey
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
