using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays a Unity ad. The caller may stop game time for it, so time runs again once it ends.
/// </summary>
public class unityAds : MonoBehaviour
{
    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show(new ShowOptions { resultCallback = HandleShowResult });
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        Debug.Log("Unity ad " + result);
        Time.timeScale = 1;
    }
}
