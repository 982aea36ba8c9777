using UnityEngine;

/// <summary>
/// Carries the menu's choices into the game and back. True in soundMusicOn or soundEffectsOn means
/// muted. The first SettingsObj survives scene loads; a scene's second one gives way to it.
/// </summary>
public class SettingsKeeper : MonoBehaviour
{
    private static SettingsKeeper instance;
    public bool isLightSenseOn = true;
    public bool soundMusicOn;
    public bool soundEffectsOn;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
