namespace GoogleMobileAds.Api
{
    /// <summary>
    /// User's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Default setting. Does not send the gender to the ad network.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Specifies male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Specifies female gender.
        /// </summary>
        Female = 2
    }
}
