/*
 * Lists the screen spots where an ad can be placed: the edges, the corners or the centre.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the position on the screen where the ad will be centered.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
