/*
 * Lists the gender values an ad request can state, including Unknown.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a user’s gender.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    };
}
