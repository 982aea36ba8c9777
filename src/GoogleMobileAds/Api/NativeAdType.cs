using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A custom template is the only native ad type defined here.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template native ad type.
        /// </summary>
        CustomTemplate
    }
}
