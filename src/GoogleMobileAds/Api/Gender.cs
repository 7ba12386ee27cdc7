namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines values for gender.
    /// You can use this information for better ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates that the user's gender is not known.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates that the user's gender is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Indicates that the user's gender is female.
        /// </summary>
        Female = 2,
    }
}
