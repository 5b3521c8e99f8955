namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Types of custom native ads. To learn how to set the supported custom native ad
    /// types for an ad loader, see
    /// <see cref="GoogleMobileAds.Api.AdLoader.Builder.Builder"/>.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom Native Template ad format.
        /// </summary>
        CustomTemplate
    }
}
