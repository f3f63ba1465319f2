namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the different native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so it is also the default value.
        /// </summary>
        CustomTemplate
    }
}
