namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdType in which the Native Ads needs to be displayed.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// With a single member, default(NativeAdType) is CustomTemplate.
        /// </summary>
        CustomTemplate,
    };
}
