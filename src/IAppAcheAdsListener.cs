/// <summary>
/// Callbacks an ad wrapper uses to report load, failure and close.
/// </summary>
public interface IAppAcheAdsListener
{

    // Event Handler: called when AppAdTag has been loaded
    void onLoad();

    // Event Handler: called when a call to loadAd failed
    void onFail();

    // Event Handler: called when a closed from AppAdTag (Interstitial)
    void onClose();
}
