// Stand-in for the AppAche ad network's plug-in: LoadAd loads at once and calls onLoad; Show prints
// the ad, unloads it and calls onClose.
using System;

public static class AppAcheAds
{
    static IAppAcheAdsListener listener;
    static string adId;

    public static bool IsLoaded { get; private set; }

    public static void LoadAd(string id, IAppAcheAdsListener adsListener)
    {
        adId = id;
        listener = adsListener;
        IsLoaded = true;
        listener.onLoad();
    }

    public static void Show()
    {
        Console.WriteLine("AppAche ad shown " + adId);
        IsLoaded = false;
        listener.onClose();
    }
}
