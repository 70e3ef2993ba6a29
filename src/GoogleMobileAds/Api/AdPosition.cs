namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents positions for placing banner ads on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Implicit values run from 0 to 6 in this order, so reordering changes the number each
        /// position maps to.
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
