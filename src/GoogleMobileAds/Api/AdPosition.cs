namespace GoogleMobileAds.Api
{
    /// <summary> Represents the different positions that a banner ad can be placed on screen. </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit numbers keep each position's integer value even if members are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
