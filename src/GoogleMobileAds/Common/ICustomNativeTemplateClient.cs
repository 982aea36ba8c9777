using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for one loaded custom template ad. Each asset is read by key, either as text
    /// or as a raw byte array that the caller must convert itself.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns the custom template Id of this ad.
        string GetTemplateId();

        // Returns the image resource as a byte array that is associated with a key.
        byte[] GetImageByteArray(string key);

        // Returns the list of all clickable asset names.
        List<string> GetAvailableAssetNames();

        // Returns the string resource that is associated with specified key.
        string GetText(string key);

        // Simulates a click on a custom element in the native ad.
        void PerformClick(string assetName);

        // This method lets the Google Mobile Ads SDK know that there's an impression
        // from the native ad. This must be called when the ad is shown, to get
        // impression counts right.
        void RecordImpression();
    }
}
