namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents Gender classification.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value of this enum.
        /// </summary>
        Unknown,

        Male,

        Female
    }
}
