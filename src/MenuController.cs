/*
 * Runs the main menu: on startup it restores saved choices from PlayerPrefs (selected character,
 * ad unlock, player name, warning flag, control mode), syncs sound and light-sensor flags with the
 * SettingsKeeper on the "SettingsObj" object, and fills the score table. UI buttons come in
 * Down/Up pairs: Down plays the click source aud2 and enlarges the button to 1.1, while Up
 * restores scale 1 and does the work, usually after incrementing the static ADS.countADS. Awake
 * must run before Start because it reads the character index that the Left/Right handlers later
 * change and store. The object survives scene loads, and on Escape or quit it logs the session
 * time and resets some stored prefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
using System;
public class MenuController : MonoBehaviour {
    /// <summary>
    /// True means the music source aud is muted, because Start and the toggles copy this value
    /// straight into aud.mute.
    /// </summary>
    private bool soundOn = false;
    [SerializeField]
    private GameObject personIcon;
    [SerializeField]
    private GameObject adsButton;
    [SerializeField]
    private GameObject adsPanel;
    /// <summary>
    /// Loaded from the "isAdsWatched" pref in Awake and set by ADSYes; while false, character 2
    /// stays locked.
    /// </summary>
    public bool isAdsWatched;
    private GameObject sett;
    /// <summary>
    /// The serialized value is replaced in Start by the first AudioSource on this object.
    /// </summary>
    [SerializeField]
    private AudioSource aud;
    /// <summary>
    /// True means the button-click source aud2 is muted, mirroring soundOn for effects.
    /// </summary>
    private bool soundOnBtns = false;
    [SerializeField]
    private AudioSource aud2;
    /// <summary>
    /// Tracks whether the settings panel is open; setEnable2 below tracks the score table.
    /// </summary>
    private bool setEnable = false;
    [SerializeField]
    private GameObject play;
    [SerializeField]
    private GameObject sound;
    [SerializeField]
    private GameObject rate;
    [SerializeField]
    private GameObject more;
    [SerializeField]
    private GameObject settings;
    [SerializeField]
    private GameObject score;
    [SerializeField]
    private GameObject music;
    [SerializeField]
    private GameObject soundS;
    [SerializeField]
    private GameObject sensor;
    [SerializeField]
    private GameObject notsensor;
    [SerializeField]
    private GameObject close;
    [SerializeField]
    private GameObject warn;
    [SerializeField]
    private GameObject accept;
    [SerializeField]
    private GameObject SetPanel;
    [SerializeField]
    private GameObject scoreTable;
    [SerializeField]
    private GameObject scoreClose;
    [SerializeField]
    private GameObject NamePanel;
    [SerializeField]
    private GameObject AcceptName;
    [SerializeField]
    private GameObject loadScreen;
    [SerializeField]
    private GameObject iconCanvas;
    /// <summary>
    /// Build index passed to SceneManager.LoadSceneAsync in LoadNewScene.
    /// </summary>
    [SerializeField]
    private int scene;
    private Color tmp;
    public bool sensorOn = true;
    private GameObject sense;
    public GameObject ads;
    public GameObject adsUnity;
    public bool oneTimeWarn;
    private bool setEnable2 = false;

    //table
    private GameObject UI;
    /// <summary>
    /// Row positions captured by formTable before it reorders the table rows.
    /// </summary>
    private float y1, y2, y3, y5, y4, x1, x2, x3, x4, x5;
    public string[] scoreTableStrings;

    //settings
    public int currentPerson = 1;
    public string userName = "Player";
    private int oneTimeShowName;
    /// <summary>
    /// Lux threshold: in Start, a positive reading below this value turns the light sensor off.
    /// </summary>
    public int sensitivity = 20;
    /// <summary>
    /// Read from the "control" pref: 0 forces sensor control, 1 forces button control, and -1 (the
    /// default, restored on quit) leaves the setting alone.
    /// </summary>
    private int control;
    private bool onceSetted = false;
    public bool GetSound() { return soundOn; }
    /// <summary>
    /// Updates both the local flag and the shared SettingsKeeper so that other objects reading
    /// isLightSenseOn see the same value.
    /// </summary>
    public void SetSensor(bool n)
    {
        sensorOn = n;
        sett = GameObject.Find("SettingsObj");
        sett.GetComponent<SettingsKeeper>().isLightSenseOn = n;
    }

    public void Awake()
    {
        // The screen is kept awake and limited to the two landscape orientations.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        oneTimeWarn = loadWarn();
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = ScreenOrientation.AutoRotation;

        // Any other stored value, including the default 0, leaves isAdsWatched false.
        if (PlayerPrefs.GetInt("isAdsWatched", 0) == 1) { isAdsWatched = true; }
        currentPerson = PlayerPrefs.GetInt("currentPerson", 1);
        // Character 2 is shown tinted black with the ad button visible until the ad is watched,
        // then drawn in full colour; character 1 is always available.
        switch (currentPerson) {
            case 1:
                {
                    adsButton.SetActive(false);
                    personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_1");
                    personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    break;
                }
            case 2:
                {
                    if (!isAdsWatched)
                    {
                        adsButton.SetActive(true);
                        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
                        personIcon.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                    }
                    else
                    {
                        adsButton.SetActive(false);
                        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
                        personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    }
                    break;
                }
        }
    }
    public void Start()
    {
        // Indexes 0 and 1 must exist; index 0 plays music and index 1 plays button clicks.
        AudioSource[] audios = this.GetComponents<AudioSource>();
        aud = audios[0];
        aud2 = audios[1];
        FirebaseAnalytics.LogEvent("Событие входа", "Меню", "Выполнен вход");
        // Stores the minute of the day; the time logged on exit counts on across midnight.
        PlayerPrefs.SetFloat("time1", (int)DateTime.Now.TimeOfDay.TotalMinutes);
        // loadName falls back to "Player", so the name panel only opens here when an empty string
        // was saved.
        userName = loadName();
        if (userName.Equals(string.Empty))
        {
            NamePanel.SetActive(true);
        }
        // Builds the table from the name loaded above, before the panel check below can hide the
        // panel again.
        formTable();
        // Once acceptNameUp has stored 1 under "showname", the name panel is never shown again.
        oneTimeShowName = PlayerPrefs.GetInt("showname", 0);
        if (oneTimeShowName == 1)
        {
            NamePanel.SetActive(false);
        }

        sett = GameObject.Find("SettingsObj");
        sense = GameObject.Find("MenuControl");
        ads = GameObject.Find("AdsObject");
        // Lux is read from this object's LightSensorControl, but sensor support is read from the
        // "MenuControl" object. With sensitivity 20, a reading of 5 turns the sensor off, while a
        // reading of 0 does not, since the check needs a positive value.
        if (gameObject.GetComponent<LightSensorControl>().getLux() > 0 && gameObject.GetComponent<LightSensorControl>().getLux() < sensitivity && sense.GetComponent<LightSensorControl>().getSupported())
        {
            sensorOn = false;
            sett.GetComponent<SettingsKeeper>().isLightSenseOn = sensorOn;
        }
        soundOn = sett.GetComponent<SettingsKeeper>().soundMusicOn;

        // A stored soundMusicOn of true mutes the music.
        aud.mute = soundOn;

        soundOnBtns = sett.GetComponent<SettingsKeeper>().soundEffectsOn;

        aud2.mute = soundOnBtns;

        // Takes the flag back from the keeper, so it includes the lux decision just made.
        sensorOn = sett.GetComponent<SettingsKeeper>().isLightSenseOn;
        // The saved control choice applies last and overrides the lux-based result.
        control = PlayerPrefs.GetInt("control", -1);
        if (control == 0)
        {
            sett.GetComponent<SettingsKeeper>().isLightSenseOn = true;
            sensorOn = sett.GetComponent<SettingsKeeper>().isLightSenseOn;
        }

        if (control == 1)
        {
            sett.GetComponent<SettingsKeeper>().isLightSenseOn = false;
            sensorOn = sett.GetComponent<SettingsKeeper>().isLightSenseOn;
        }

        // The search also finds this instance. When an earlier menu object already survived a
        // scene load, this one's music is disabled so that only one track plays.
        MenuController[] objs = FindObjectsOfType<MenuController>();
        if (objs.Length > 1)
        {
            aud.enabled=false;
        }
        DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// Steps the character index backwards, wrapping from 0 to 2; with only two characters, Left
    /// and Right both toggle between 1 and 2.
    /// </summary>
    public void ADSLeft()
    {
        ADS.countADS += 1;
        currentPerson--;
        if (currentPerson < 1)
        {
            currentPerson = 2;
        }
        switch (currentPerson)
        {
            case 1:
                {
                    adsButton.SetActive(false);
                    personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_1");
                    personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    PlayerPrefs.SetInt("currentPerson", currentPerson);
                    break;
                }
            case 2:
                {
                    if (!isAdsWatched)
                    {
                        adsButton.SetActive(true);
                        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
                        personIcon.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                    }
                    else
                    {
                        adsButton.SetActive(false);
                        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
                        personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        PlayerPrefs.SetInt("currentPerson", currentPerson);
                    }
                    break;
                }
        }
        // This final write stores the new index in every case, including character 2 before its ad
        // is watched. Awake then restores that locked state on the next launch.
        PlayerPrefs.SetInt("currentPerson", currentPerson);
    }
    /// <summary>
    /// Steps forward, wrapping 3 back to 1, and otherwise matches ADSLeft.
    /// </summary>
    public void ADSRight()
    {
        ADS.countADS += 1;
        currentPerson++;
        if (currentPerson > 2)
        {
            currentPerson = 1;
        }
        switch (currentPerson)
        {
            case 1:
                {
                    adsButton.SetActive(false);
                    personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_1");
                    personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    PlayerPrefs.SetInt("currentPerson", currentPerson);
                    break;
                }
            case 2:
                {
                    if (!isAdsWatched)
                    {
                        adsButton.SetActive(true);
                        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
                        personIcon.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                    }
                    else
                    {
                        adsButton.SetActive(false);
                        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
                        personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        PlayerPrefs.SetInt("currentPerson", currentPerson);
                    }
                    break;
                }
        }
        PlayerPrefs.SetInt("currentPerson", currentPerson);
    }
    public void ADSButton()
    {
        ADS.countADS += 1;
        adsPanel.SetActive(true);
    }
    public void ADSNo()
    {
        ADS.countADS += 1;
        adsPanel.SetActive(false);
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[] { new Parameter(FirebaseAnalytics.ParameterItemId, "Реклама Unity"), new Parameter(FirebaseAnalytics.ParameterItemName, "Отказ") });
    }
    /// <summary>
    /// Marks the ad as watched and unlocks character 2 before asking the unityAds component on
    /// adsUnity to show the ad. The unlock therefore does not depend on how ShowAd turns out.
    /// </summary>
    public void ADSYes()
    {
        ADS.countADS += 1;
        adsPanel.SetActive(false);
        isAdsWatched = true;
        PlayerPrefs.SetInt("isAdsWatched", 1);
        PlayerPrefs.SetInt("currentPerson", currentPerson);
        adsUnity.GetComponent<unityAds>().ShowAd();

        adsButton.SetActive(false);
        personIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/cat/spinner_4");
        personIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[] { new Parameter(FirebaseAnalytics.ParameterItemId, "Реклама Unity"), new Parameter(FirebaseAnalytics.ParameterItemName, "Просмотрено") });
    }
    /// <summary>
    /// Opens a store page in the external browser and resets the button scale.
    /// </summary>
    public void MoreGamesUp()
    {
        ADS.countADS += 1;
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Norrelia");
        more.transform.localScale = new Vector2(1f, 1f);
    }
    public void RateUp()
    {
        ADS.countADS += 1;
        // Builds the store link from the app's own package identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        rate.transform.localScale = new Vector2(1f, 1f);
    }
    public void CatMarket()
    {
        ADS.countADS += 1;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norrelia.catthieflightrunner");
    }
    public void IconCanvasCall()
    {
        iconCanvas.SetActive(true);
    }
    public void IconCanvasClose()
    {
        iconCanvas.SetActive(false);
    }
    /// <summary>
    /// Play is blocked while character 2 is selected but still locked. Otherwise it shows the
    /// loading screen and calls Show("Game") on the ADS object found in the scene.
    /// </summary>
    public void PlayUp()
    {
        play.transform.localScale = new Vector2(1.0f, 1.0f);
        if (!(currentPerson == 2 && !isAdsWatched))
        {
            loadScreen.SetActive(true);
            FindObjectOfType<ADS>().Show("Game");
        }
    }
    /// <summary>
    /// Toggles music muting and writes the new state to the SettingsKeeper so it is kept there;
    /// MusicUp applies the same toggle to a different button.
    /// </summary>
    public void SoundUp()
    {
        ADS.countADS += 1;
        if (soundOn == true)
        {
            soundOn = false;
            aud.mute = false;
            sett.GetComponent<SettingsKeeper>().soundMusicOn = false;
        }
        else
        {
            soundOn = true;
            aud.mute = true;
            sett.GetComponent<SettingsKeeper>().soundMusicOn = true;
        }
        sound.transform.localScale = new Vector2(1.0f, 1.0f);
    }
    /// <summary>
    /// Opening settings hides the score table; closing leaves both marked closed.
    /// </summary>
    public void SettUp()
    {
        ADS.countADS += 1;
        settings.transform.localScale = new Vector2(1.0f, 1.0f);
        if (setEnable == true)
        {
            setEnable = false;
            setEnable2 = false;
            SetPanel.SetActive(false);
        }
        else
        {
            setEnable = true;
            setEnable2 = false;
            SetPanel.SetActive(true);
            scoreTable.SetActive(false);
        }

    }
    /// <summary>
    /// Mirror of SettUp; closing the table leaves both marked closed.
    /// </summary>
    public void ScoreUp()
    {
        ADS.countADS += 1;
        score.transform.localScale = new Vector2(1.0f, 1.0f);
        if (setEnable2 == true)
        {
            setEnable2 = false;
            setEnable = false;
            scoreTable.SetActive(false);
        }
        else
        {
            setEnable2 = true;
            setEnable = false;
            scoreTable.SetActive(true);
            SetPanel.SetActive(false);
        }

    }
    /// <summary>
    /// Closes only the score table. setEnable is already false whenever the table is open, because
    /// ScoreUp clears it.
    /// </summary>
    public void CloseUp2()
    {
        ADS.countADS += 1;
        scoreClose.transform.localScale = new Vector2(1.0f, 1.0f);
        setEnable2 = false;
        scoreTable.SetActive(false);
    }

    /// <summary>
    /// Each Down handler plays the click sound and enlarges its button; the matching Up handler
    /// sets the scale back to 1.
    /// </summary>
    public void SettDown()
    {
        aud2.Play();
        settings.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void ScoreDown()
    {
        aud2.Play();
        score.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void CloseDown2()
    {
        aud2.Play();
        scoreClose.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void MoreGamesDown()
    {
        aud2.Play();
        more.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void RateDown()
    {
        aud2.Play();
        rate.transform.localScale = new Vector2(1.1f, 1.1f);
    }

    public void PlayDown()
    {
        aud2.Play();
        play.transform.localScale = new Vector2(1.1f, 1.1f);
    }

    public void SoundDown()
    {
        aud2.Play();
        sound.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void MusicDown()
    {
        aud2.Play();
        music.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void SoundSDown()
    {
        aud2.Play();
        soundS.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    /// <summary>
    /// Unlike the other Down handlers, this one gives no feedback when the device has no supported
    /// light sensor.
    /// </summary>
    public void SensorDown()
    {
        if (sense.GetComponent<LightSensorControl>().getSupported())
        {
            aud2.Play();
            sensor.transform.localScale = new Vector2(1.1f, 1.1f);
        }
    }
    public void NotSensorDown()
    {
        aud2.Play();
        notsensor.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    public void CloseDown()
    {
        aud2.Play();
    }
    public void AcceptDown()
    {
        aud2.Play();
        accept.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    /// <summary>
    /// Toggles muting of the click source aud2. Because aud2 is unmuted only after this handler's
    /// own click has already played in SoundSDown, that click follows the old setting.
    /// </summary>
    public void SoundSUp()
    {
        ADS.countADS += 1;
        if (soundOnBtns == true)
        {
            soundOnBtns = false;
            aud2.mute = false;
            sett.GetComponent<SettingsKeeper>().soundEffectsOn = false;
        }
        else
        {
            soundOnBtns = true;
            aud2.mute = true;
            sett.GetComponent<SettingsKeeper>().soundEffectsOn = true;
        }
        soundS.transform.localScale = new Vector2(1, 1);
    }
    public void MusicUp()
    {
        ADS.countADS += 1;
        if (soundOn == true)
        {
            soundOn = false;
            aud.mute = false;
            sett.GetComponent<SettingsKeeper>().soundMusicOn = false;
        }
        else
        {
            soundOn = true;
            aud.mute = true;
            sett.GetComponent<SettingsKeeper>().soundMusicOn = true;
        }
        music.transform.localScale = new Vector2(1, 1);
    }
    /// <summary>
    /// The "control" pref is saved as 0 even when the sensor is unsupported, and Start will then
    /// force isLightSenseOn to true on the next menu load. The local flag and the button scale
    /// change only when a sensor is supported.
    /// </summary>
    public void SensorUp()
    {
        ADS.countADS += 1;
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[] { new Parameter(FirebaseAnalytics.ParameterItemId, "Управление"), new Parameter(FirebaseAnalytics.ParameterItemName, "Сенсор") });
        PlayerPrefs.SetInt("control", 0);
        if (sense.GetComponent<LightSensorControl>().getSupported())
        {
            sensorOn = true;
            GameObject sett = GameObject.Find("SettingsObj");
            sett.GetComponent<SettingsKeeper>().isLightSenseOn = sensorOn;
            sensor.transform.localScale = new Vector2(1, 1);
        }
    }
    /// <summary>
    /// Stores button control (1), which Start applies as isLightSenseOn = false on the next menu
    /// load.
    /// </summary>
    public void NotSensorUp()
    {
        ADS.countADS += 1;
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[] { new Parameter(FirebaseAnalytics.ParameterItemId, "Управление"), new Parameter(FirebaseAnalytics.ParameterItemName, "Кнопка") });
        PlayerPrefs.SetInt("control", 1);
        sensorOn = false;
        GameObject sett = GameObject.Find("SettingsObj");
        sett.GetComponent<SettingsKeeper>().isLightSenseOn = sensorOn;
        notsensor.transform.localScale = new Vector2(1, 1);
    }
    /// <summary>
    /// Accepting the warning stores 1 under "warn", so loadWarn returns true on later launches and
    /// Update keeps the warning hidden.
    /// </summary>
    public void AcceptUp()
    {
        ADS.countADS += 1;
        oneTimeWarn = true;
        saveWarn(oneTimeWarn);
        warn.SetActive(false);
        accept.transform.localScale = new Vector2(1, 1);
    }
    /// <summary>
    /// Toggles only the settings panel. Unlike SettUp, it does not touch setEnable2 or the score
    /// table.
    /// </summary>
    public void CloseUp()
    {
        ADS.countADS += 1;
        if (setEnable == true)
        {
            setEnable = false;
            SetPanel.SetActive(false);
        }
        else
        {
            setEnable = true;
            SetPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Escape quits only from the "Menu" scene. Before quitting it resets the warning flag, so the
    /// warning appears again on the next launch, and stops the light sensor.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SceneManager.GetActiveScene().name.Equals("Menu"))
            {
                saveWarn(false);
                gameObject.GetComponent<LightSensorControl>().stop();
                float a = PlayerPrefs.GetFloat("time1", 0);
                // Minutes are measured against the minute of the day stored in Start.
                float b = (int)DateTime.Now.TimeOfDay.TotalMinutes;
                // Adding 1440 handles a session that crosses midnight: starting at minute 1430 and
                // leaving at minute 10 gives (10 - 1430 + 1440) % 1440 = 20. A session of a full
                // day or more wraps back to a small number.
                float spent = (b - a + 1440) % 1440;
                Debug.Log("Spend: "+ spent);
                FirebaseAnalytics.LogEvent("Событие выхода", "Проведено вермени", spent + " мин");
                Application.Quit();
            }
        }
    }
    void Update()
    {
        // Runs every frame, so the warning stays hidden once accepted even if something
        // reactivates it. The null check covers the case where the warning object has been
        // destroyed.
        if (oneTimeWarn == true && warn != null)
        {
            warn.SetActive(false);
        }
    }
    public void saveWarn(bool warn)
    {
        if (warn)
        {
            PlayerPrefs.SetInt("warn", 1);
        }
        else
        {
            PlayerPrefs.SetInt("warn", 0);
        }
    }

    /// <summary>
    /// Any nonzero stored value counts as true; only 0 or a missing key gives false.
    /// </summary>
    public bool loadWarn()
    {
        int n = PlayerPrefs.GetInt("warn", 0);
        bool warnT = true;
        if (n == 0)
        {
            warnT = false;
        }
        return warnT;
    }
    public void saveName(string name)
    {
        PlayerPrefs.SetString("username", name);
    }

    public string loadName()
    {
        return PlayerPrefs.GetString("username", "Player");
    }

    /// <summary>
    /// Reads the typed name from the Text child of CanvasUI/NameInput/InputField, falling back to
    /// "Player" when it is empty. acceptNameUp saves userName, so this must run first for the typed
    /// name to be stored.
    /// </summary>
    public void endEditName()
    {
        GameObject UI = GameObject.Find("CanvasUI");
        GameObject nameinput = UI.transform.Find("NameInput").gameObject;
        GameObject inp = nameinput.transform.Find("InputField").gameObject;
        GameObject txt = inp.transform.Find("Text").gameObject;
        userName = txt.GetComponent<Text>().text;
        if (userName.Equals(string.Empty))
        {
            userName = "Player";
        }
    }
    public void acceptNameUp()
    {
        ADS.countADS += 1;
        GameObject UI = GameObject.Find("CanvasUI");
        GameObject nameinput = UI.transform.Find("NameInput").gameObject;
        GameObject inp = nameinput.transform.Find("InputField").gameObject;
        GameObject txt = inp.transform.Find("Text").gameObject;
        string checkName = txt.GetComponent<Text>().text;
        // An empty input field skips saving, but the panel still closes and is marked as shown, so
        // the previous or default name remains in use.
        if (!checkName.Equals(string.Empty))
        {
            saveName(userName); 
        }
        NamePanel.SetActive(false);
        PlayerPrefs.SetInt("showname", 1);
        formTable();
        AcceptName.transform.localScale = new Vector2(1.0f, 1.0f);
    }
    public void acceptNameDown()
    {
        aud2.Play();
        AcceptName.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    //table
    private void formTable()
    {
        // No null guard protects the Find calls below, so CanvasUI, Table and each "Result
        // n"/"Resn" child must exist or this throws.
        UI = GameObject.Find("CanvasUI");
        if (UI != null)
        {
            Debug.Log("UI here");
        }
        scoreTableStrings = new string[5];
        int score = PlayerPrefs.GetInt("bestScore", 0);
        scoreTableStrings[0] = userName +": " + score;
        scoreTableStrings[1] = Localizator.GetTextValue("computer4");
        scoreTableStrings[2] = Localizator.GetTextValue("computer3");
        scoreTableStrings[3] = Localizator.GetTextValue("computer2");
        scoreTableStrings[4] = Localizator.GetTextValue("computer1");
        GameObject table = UI.transform.Find("Table").gameObject;
        if (table != null)
        {
            Debug.Log("tab here");
        }
        GameObject r1 = table.transform.Find("Result 1").gameObject;
        GameObject res1 = r1.transform.Find("Res1").gameObject;
        res1.GetComponent<Text>().text = scoreTableStrings[4];
        if (r1 != null)
        {
            Debug.Log("res here");
        }
        GameObject r2 = table.transform.Find("Result 2").gameObject;
        GameObject res2 = r2.transform.Find("Res2").gameObject;
        res2.GetComponent<Text>().text = scoreTableStrings[3];
        GameObject r3 = table.transform.Find("Result 3").gameObject;
        GameObject res3 = r3.transform.Find("Res3").gameObject;
        res3.GetComponent<Text>().text = scoreTableStrings[2];
        GameObject r4 = table.transform.Find("Result 4").gameObject;
        GameObject res4 = r4.transform.Find("Res4").gameObject;
        res4.GetComponent<Text>().text = scoreTableStrings[1];
        GameObject r5 = table.transform.Find("Result 5").gameObject;
        GameObject res5 = r5.transform.Find("Res5").gameObject;
        res5.GetComponent<Text>().text = scoreTableStrings[0];
        // Positions are read from the current transforms. When formTable runs again in the same
        // scene, such as from acceptNameUp, it starts from whatever layout the earlier call left.
        y1 = r1.transform.position.y;
        y2 = r2.transform.position.y;
        y3 = r3.transform.position.y;
        y4 = r4.transform.position.y;
        y5 = r5.transform.position.y;
        x1 = r1.transform.position.x;
        x2 = r2.transform.position.x;
        x3 = r3.transform.position.x;
        x4 = r4.transform.position.x;
        x5 = r5.transform.position.x;
        Debug.Log("переносы");
        // Each band lifts the player's row one slot higher and moves the rows it passes down one
        // slot. For example, a score of 50 puts row 5 at row 3's height, row 3 at row 4's and row
        // 4 at row 5's. A score of 23 or less leaves the player last.
        if (score > 23 && score <= 46)
        {
            r5.transform.position = new Vector2(x5, y4);
            r4.transform.position = new Vector2(x4, y5);
            Debug.Log("5-4 4-5 shift");
        }
        if (score > 46 && score <= 62)
        {
            r5.transform.position = new Vector2(x5, y3);
            r3.transform.position = new Vector2(x3, y4);
            r4.transform.position = new Vector2(x4, y5);
            Debug.Log("5-3 4-5 3-4 shift");
        }
        // At exactly 87 both this block and the next one run; the next block's positions are
        // applied last, so the player ends on top.
        if (score > 62 && score <= 87)
        {
            r5.transform.position = new Vector2(x5, y2);
            r2.transform.position = new Vector2(x2, y3);
            r3.transform.position = new Vector2(x3, y4);
            r4.transform.position = new Vector2(x4, y5);
            Debug.Log("5-2 4-5 3-4 2-3 shift");
        }
        if (score >= 87)
        {
            r5.transform.position = new Vector2(x5, y1);
            r1.transform.position = new Vector2(x1, y2);
            r2.transform.position = new Vector2(x2, y3);
            r3.transform.position = new Vector2(x3, y4);
            r4.transform.position = new Vector2(x4, y5);
            Debug.Log("5-1 4-5 3-4 2-3 1-2 shift");
        }

    }

    /// <summary>
    /// Waits three seconds, then loads the build-index scene and yields each frame until loading
    /// finishes.
    /// </summary>
    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(3);

        AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        async.allowSceneActivation = true;

        while (!async.isDone)
        {
            yield return null;
        }
    }
    /// <summary>
    /// Time.time gives the seconds since startup. Resetting "control" to -1 stops the next Start
    /// from forcing a control mode. Caching.CleanCache clears Unity's downloaded asset cache.
    /// </summary>
    void OnApplicationQuit()
    {
        Debug.Log("Application ending after " + Time.time + " seconds");
        FirebaseAnalytics.LogEvent("Событие выхода", "Проведено вермени", Time.time + " cек");
        PlayerPrefs.SetInt("control", -1);
        PlayerPrefs.SetInt("seenComics", 0);
        Caching.CleanCache();
    }
}
