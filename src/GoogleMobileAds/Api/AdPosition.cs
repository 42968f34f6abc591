namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions where the ad can lock on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is the default value, being the first member.
        /// </summary>
        Top,

        Bottom
    }
}
