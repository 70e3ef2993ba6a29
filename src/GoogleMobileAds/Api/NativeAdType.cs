namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad structure identifier.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member and has the value 0, so a default NativeAdType is
        /// CustomTemplate.
        /// </summary>
        CustomTemplate
    }
}
