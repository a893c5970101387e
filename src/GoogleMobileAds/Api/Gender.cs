namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of a user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a default-initialised value means no gender given.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
