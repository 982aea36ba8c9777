/*
 * Keeps one ADS object alive across scene loads and drives ads from three sources: a bottom banner
 * and an interstitial from Google Mobile Ads, and an AppAche ad. Awake creates and loads all
 * three. Scene changes go through Show or ShowBack, which may show an interstitial and then load
 * the named scene. The static countADS gates every attempt: an ad is tried only when it is 2 or
 * more, and it is then reset to 0. The AppAche listener callbacks only update appacheLoaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class ADS : MonoBehaviour, IAppAcheAdsListener {
    /// <summary>
    /// Set by the first ADS to awaken; any later copy removes itself in Awake.
    /// </summary>
    public static ADS instance;
    public string bottom_banner;
    public string intersitial_banner;
    public string unity;
    public string appache;
    /// <summary>
    /// Read from PlayerPrefs in Awake; ShowAds raises and saves it only once it is already 2 or
    /// more, so a stored 0 or 1 never changes here.
    /// </summary>
    int mCountShowRaiting=0;

    /// <summary>
    /// Its parity picks the network in ShowAds: even means Google, odd means AppAche; starting at 1
    /// makes AppAche the first pick.
    /// </summary>
    public int ads = 1;
    /// <summary>
    /// Static, so ShowAds and ShowGoogleAds share it; neither method here raises it, both only test
    /// it and reset it.
    /// </summary>
    public static int countADS = 0;
    public int countADSGoogle=0;

    public int period;
    private InterstitialAd interstitial;
    public bool appacheLoaded = false;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);//чтобы не дублировались при переходах между сценами
        }
        else
        {
            // Removes just this duplicate component; the return keeps it from building a second
            // banner and interstitial.
            DestroyImmediate(this);
            return;
        }

        mCountShowRaiting = PlayerPrefs.GetInt("mCountShowRaiting", 0);

        // Create a 320x50 banner at the bottom of the screen.
        BannerView bannerView = new BannerView(bottom_banner, AdSize.Banner, AdPosition.Bottom);
        // Load a banner ad.

        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")      // Simulator.
            .AddTestDevice("252834494E46B57EA9A026C57157F67A")
            .AddTestDevice("785A6CA12CDE9989AFA355BDC7445FC1")
            .AddTestDevice("F3544E5D304F35BE4593053D0D831B30")
            .AddTestDevice("7C3B259B175E683C87BE19283D8FC6A0")
            .AddTestDevice("98952C649F4AA6888023638C20C48A91")
            .AddTestDevice("6BD21AA41A0A49C8FE2797D7259749BE")
            .AddTestDevice("EB10E3E62C20A031547CECF2001B24FE")
            .AddTestDevice("13D696AF95751CD45403E28FD312AF36")
            .AddTestDevice("ABE51A241F9ACF9EE5F8D6F7DE695725")
            .AddTestDevice("6F4E4C8FC793B953671D6B0D72282DAA")
            .AddTestDevice("F81659DD4A467576905D8D6F68098A40")
            .AddTestDevice("1E907EB3FC2C68B139833A17FC1130EF")
            .AddTestDevice("EFFD65729E1B91A5F4488B83E2EBD776")
            .AddTestDevice("3FE531B12A176E0CEAB835D285A60E09")
            .AddTestDevice("764C0C2721EDF67EF94C897591F339DF")
            .AddTestDevice("98952C649F4AA6888023638C20C48A91")
            .Build();
            
// Load the banner with the request.
            bannerView.LoadAd(request);

        // Must exist before requestNewInterstitial, which calls LoadAd on it.
        interstitial = new InterstitialAd(intersitial_banner);
        requestNewInterstitial();

        requestNewAppache();
    }

    private void requestNewInterstitial()
    {
        AdRequest request = new AdRequest.Builder()
             .AddTestDevice("SIMULATOR")      // Simulator.
            .AddTestDevice("252834494E46B57EA9A026C57157F67A")
            .AddTestDevice("785A6CA12CDE9989AFA355BDC7445FC1")
            .AddTestDevice("F3544E5D304F35BE4593053D0D831B30")
            .AddTestDevice("7C3B259B175E683C87BE19283D8FC6A0")
            .AddTestDevice("98952C649F4AA6888023638C20C48A91")
            .AddTestDevice("6BD21AA41A0A49C8FE2797D7259749BE")
            .AddTestDevice("EB10E3E62C20A031547CECF2001B24FE")
            .AddTestDevice("13D696AF95751CD45403E28FD312AF36")
            .AddTestDevice("ABE51A241F9ACF9EE5F8D6F7DE695725")
            .AddTestDevice("6F4E4C8FC793B953671D6B0D72282DAA")
            .AddTestDevice("F81659DD4A467576905D8D6F68098A40")
            .AddTestDevice("1E907EB3FC2C68B139833A17FC1130EF")
            .AddTestDevice("EFFD65729E1B91A5F4488B83E2EBD776")
            .AddTestDevice("3FE531B12A176E0CEAB835D285A60E09")
            .AddTestDevice("764C0C2721EDF67EF94C897591F339DF")
            .AddTestDevice("98952C649F4AA6888023638C20C48A91")
            .Build();
        
        interstitial.LoadAd(request);
    }

    private void requestNewAppache()
    {
        AppAcheAds.LoadAd(appache, this);
    }

    public void ShowAds(string screen)
    {
       

        // Example: stored value 2 becomes 3 and is saved; the value 1 stays 1.
        if (mCountShowRaiting >= 2)
        {
            mCountShowRaiting = mCountShowRaiting + 1;
            PlayerPrefs.SetInt("mCountShowRaiting", mCountShowRaiting);
        }
        Debug.Log("show");

        // Example: countADS 2 and ads 1 (odd) tries AppAche, then countADS becomes 0 and ads 2, so
        // the next eligible call tries Google. ads advances even when the chosen ad was not
        // loaded, so that turn is skipped, not retried.
        if (countADS >= 2)
        {
            if (ads % 2 == 0) // четное - google ads
            {
                if (interstitial.IsLoaded())
                {
                    Debug.Log("adsGoogleBack");
                    interstitial.Show();
                    // A shown interstitial is replaced by a new object; the reload below fills it.
                    interstitial = new InterstitialAd(intersitial_banner);
                }
            }
            else   // appache
            {
                if (AppAcheAds.IsLoaded)
                {
                    Debug.Log("adsAppacheBack");
                    AppAcheAds.Show();
                }
            }
            countADS = 0;
            Debug.Log("ic ads");
            ads = ads + 1;
        }
        
        // Both reloads run on every call, whether or not an ad was shown.
        requestNewInterstitial();
        requestNewAppache();
    }

    public void ShowGoogleAds()
    {
        if (countADS >= 2)
        {
            if (interstitial.IsLoaded()) 
            {
                Debug.Log("adsGoogle");
                interstitial.Show();
                interstitial = new InterstitialAd(intersitial_banner);
            }

            countADS = 0;
        }
        // Counts every call, shown or not.
        countADSGoogle++;
        requestNewInterstitial();
    }

    /// <summary>
    /// Google's interstitial when the count allows, then the named scene.
    /// </summary>
    public void Show(string screen)
    {
        ShowGoogleAds();
        // The ADS object survives this load because of DontDestroyOnLoad in Awake.
        SceneManager.LoadScene(screen);
    }

    /// <summary>
    /// The alternating AppAche and Google interstitial when the count allows, then the named scene.
    /// </summary>
    public void ShowBack(string screen)
    {
        ShowAds(screen);
        SceneManager.LoadScene(screen);
    }

    public void onLoad()
    {
        // appacheLoaded is true only between a load and the next failure or close; ShowAds checks
        // AppAcheAds.IsLoaded, not this flag.
        appacheLoaded = true;
    }

    public void onFail()
    {
        appacheLoaded = false;
    }

    public void onClose()
    {
        appacheLoaded = false;
    }
}
