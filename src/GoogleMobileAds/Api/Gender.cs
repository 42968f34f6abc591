namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default when no gender is set.
        /// </summary>
        Unknown,

        Male,

        Female
    }
}
