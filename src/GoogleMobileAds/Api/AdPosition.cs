namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines values for banner ad positions.
    /// You can place a banner ad at the top or bottom of the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Indicates that the ad should be placed at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Indicates that the ad should be placed at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Indicates that the ad should be placed at the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Indicates that the ad should be placed at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Indicates that the ad should be placed at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Indicates that the ad should be placed at the bottom right of the screen.
        /// </summary>
        BottomRight = 5,
    }
}
