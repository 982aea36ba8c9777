using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for a native express view. Create it at a preset position or at x and y
    /// before calling LoadAd, Show or Hide.
    /// </summary>
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Raised when the content the ad opened is dismissed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner ad with an absolute position.
        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                                 GoogleMobileAds.Api.AdPosition position);

        // Creates a banner ad with a custom position.
        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Shows the banner ad.
        void ShowNativeExpressAdView();

        // Hides the banner ad.
        void HideNativeExpressAdView();

        // Destroys the banner ad.
        void DestroyNativeExpressAdView();
    }
}
