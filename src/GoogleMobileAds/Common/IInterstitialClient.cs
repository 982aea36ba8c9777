using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Expected order is to create the ad, load it, and wait for OnAdLoaded or IsLoaded before
    /// showing it.
    /// </summary>
    public interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Raised when a tap on the ad takes the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Loads an ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Whether or not the ads has loaded.
        bool IsLoaded();

        // Displays the ad. Use IsLoaded to check if the ad is loadded.
        void ShowInterstitial();

        // Destroys the ad. Show cannot be called on it after this.
        void DestroyInterstitial();
    }
}
