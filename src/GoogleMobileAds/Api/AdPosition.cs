namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The order of members sets their integer values; reordering changes what each position
        /// maps to.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
