namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positioning of an ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change what is passed on.
        /// </summary>
        Top = 0,
        Bottom = 1,
    }
}
