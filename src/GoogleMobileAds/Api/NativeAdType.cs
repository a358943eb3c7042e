namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdLoader will fetch native ad types of the following native ad formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A custom native template ad type.
        /// </summary>
        CustomTemplate
    }
}
