namespace GoogleMobileAds.Api
{
    // Enumerates positions on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Banner placed at the top or bottom edge.
        /// </summary>
        Top,
        Bottom
    }
}
