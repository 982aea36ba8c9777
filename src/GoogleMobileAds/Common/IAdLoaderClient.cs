/*
 * Loader contract: LoadAd takes an AdRequest, and the result comes back through the failure event
 * or the custom native loaded event.
 */
using System;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
