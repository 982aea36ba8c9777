/*
 * Runs one play session of the game screen. It loads saved flags and plays a first-time tutorial,
 * then holds the start until the comics are gone and a three-second countdown ends. While playing,
 * it reads light state each frame from a sensor or a hold button, and it raises speed and score
 * each time a guard is tricked. After a death it waits three seconds, then opens an ad window or
 * loads the Results scene. Start finds the scene objects by name, and Update polls them every
 * frame until stoped is set; the button handlers, Die and Tricked are called from outside and
 * change the flags and timers that Update reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using UnityEngine.Advertisements;


public class GameParameters : MonoBehaviour
{
    
    
    /// <summary>
    /// Countdown seconds before the run starts. The text shows (int)timerCount, so going down from
    /// 3 it reads "2...", "1...", "0..." and the run starts once the value drops below zero.
    /// </summary>
    private float timerCount=3;
    /// <summary>
    /// Seconds after a revive during which Die is ignored and the enemy generator stays off.
    /// </summary>
    private float timerDeath = 2.2f;


    /// <summary>
    /// False means the scene counts as dark. The first time it turns false while the tutorial
    /// exists, Update ends the tutorial.
    /// </summary>
    public bool lightOn = true;
    public float speed = 25f;
    public bool sensorOn = true;
    

    private GameObject menu;
    private GameObject cntr;
    private GameObject generator;
    private GameObject sett;
    private GameObject tutorial;
    public GameObject comics1;
    public GameObject comics2;
    public GameObject comics3;
    public GameObject skipPanel;
    public GameObject skip;
    public GameObject flames;
    public GameObject congrat;
    private bool stopper;
    /// <summary>
    /// Update overwrites these two limits from speed once speed passes 12, so the initial values
    /// hold only at low speeds.
    /// </summary>
    public float timeDestroyGroundLimit=16f;
    public float timeDestroyBackLimit=21f;
    public GameObject UI;
    public GameObject Back;
    public GameObject windowAd;
    public GameObject timer;
    public GameObject Yes;
    public GameObject No;
    private bool hold;
    private bool firstAnimLaunch;
    private bool oneTimeStop;
    private bool audioCanceller;
    private bool audioCanceller2;
    private bool cameraUpdate;
    /// <summary>
    /// Length in seconds of the ad offer window; its text counts down 5, 4, ... 0.
    /// </summary>
    private float countWindow = 6f;
    /// <summary>
    /// Seconds the congratulation banner stays visible; every milestone and the record case reset
    /// it to 3.
    /// </summary>
    private float timeFirstEnemy = 4f;
    public bool comicsStart;
    public float speedBuffer;
    /// <summary>
    /// Score for this run: each Tricked call adds one and passes the new value to the generator and
    /// sprite controller.
    /// </summary>
    public int trickedGuards;
    private bool counterEvent;
    private bool deathEvent;
    private bool adsSeen;
    private bool stoped;
    private bool windowShowedEvent;
    private bool firstEnemyEvent;
    private bool secEnemyEvent;
    private bool thirdEnemyEvent;
    private bool fourthEnemyEvent;
    private bool yourRecord;
    /// <summary>
    /// Best score read from PlayerPrefs in Start. Tricked shows the banner when the run ties it.
    /// </summary>
    private int best;
    private bool oneTimeSetter;
    private bool tutorialSeen;
    private bool tutorialSeen2;
    public Animation anim;
    private bool firstEnemyEventCount;
    private int tut2;
    private bool loaded;
    private bool seen;
    private bool tutorialClosed;
    private GameObject tutBackground;
    private GameObject player;
    private GameObject cam;
    public GameObject message;
    private GameObject change;
    private GameObject tutCount;
    private GameObject tutPlayer;
    private GameObject monster;
    private GameObject body;
    private AudioSource[] audios;
    private AudioSource aud;
    private AudioClip gameMusic;
    private AudioClip menuMusic;
    private AudioClip lossSound;
    private AudioClip knightSound;
    private GameObject ads;
    private AudioSource aud2;

    public bool getLight() {
		return lightOn;
	}
	public float getSpeed(){
		return speed;
	}
	/// <summary>
	/// Values above 21 are replaced with 20, so 22 becomes 20 while 21 stays 21; lower values,
	/// negatives included, pass through unchanged.
	/// </summary>
	public void setSpeed(float s){
		if (s > 21) {
			s = 20;
		}
		speed = s;
	}

    /// <summary>
    /// Takes effect only once per instance, and only while the LightSensorControl state on
    /// MenuControl is false. Later calls are ignored.
    /// </summary>
    public void SetSensor(bool n) {
        if (!menu.GetComponent<LightSensorControl>().GetState() && !oneTimeSetter) {
            sensorOn = n;
            sett.GetComponent<SettingsKeeper>().isLightSenseOn = n;
            oneTimeSetter = true;
        }
    }

	// Use this for initialization
	void Start(){
        
       
        gameMusic=Resources.Load<AudioClip>("Audio/game");
        menuMusic =Resources.Load<AudioClip>("Audio/menu");
        tutBackground = GameObject.Find("BackFon");
        // The game canvas stays hidden until Update finds the comics seen or destroyed.
        UI.GetComponent<Canvas>().enabled = false;
        skip.GetComponent<Text>().text=Localizator.GetTextValue("skip");
        FirebaseAnalytics.LogEvent("Событие входа", "Игровой экран", "Выполнен вход");
        generator = GameObject.Find("EnemyGenerator");
        sett = GameObject.Find("SettingsObj");
        cntr = GameObject.Find("SpriteController");
        menu = GameObject.Find("MenuControl");
        player = GameObject.Find("Player");
        cam = GameObject.Find("Main Camera");
        change = UI.transform.Find("Change").gameObject;
        tutCount = UI.transform.Find("TutorialCount").gameObject;
        tutPlayer=GameObject.Find("tutPlayer");
        monster = GameObject.Find("monster");

        // MenuControl needs at least two AudioSources: the first carries music (menu or game), the
        // second the button click sound. With fewer, indexing throws.
        audios = menu.GetComponents<AudioSource>();
        aud = audios[0];
        aud2=audios[1];

		// The settings object decides the mode, so this overwrites whatever sensorOn was set to in
		// the inspector.
		sensorOn = sett.GetComponent<SettingsKeeper>().isLightSenseOn;
        ads =GameObject.Find("AdsObject");
        best = PlayerPrefs.GetInt("bestScore", 0);

        int value = 0;

        
        // Tutorial flags are stored as 0 or 1. Any other stored value matches neither test and
        // leaves the flag at its default false.
        value =PlayerPrefs.GetInt("tut", 0);
        int value2 = PlayerPrefs.GetInt("tut2", 0);
        if (value == 0)
        {
            tutorialSeen = false;
            Debug.Log("tut1 false");
        }
        if (value == 1)
        {
            tutorialSeen = true;
            Debug.Log("tut1 true");
        }
        if (value2 == 0)
        {
            tutorialSeen2= false;
            Debug.Log("tut2 false");
        }
        if (value2 == 1)
        {
            tutorialSeen2 = true;
            Debug.Log("tut2 true");
        }

        // Exactly one of the two mode blocks runs: sensor mode uses the "tut" flag and the
        // testSense animation, button mode uses "tut2" and testBtn. When the tutorial was already
        // seen, DestroyImmediate removes the objects at once, so Update's tutorial != null test
        // already finds them gone.
        if (sensorOn)
        {
            tutorial = GameObject.Find("Tutorial");
            if (!tutorialSeen) {
                tutorial.GetComponent<Animator>().Play("testSense");
                Debug.Log("playing sensor");
            }
            else{
                tutorial.GetComponent<SpriteRenderer>().enabled = false;
                tutBackground.GetComponent<SpriteRenderer>().enabled = false;
                DestroyImmediate(tutorial);
                DestroyImmediate(tutBackground);
                Debug.Log("Destroyed");
            }
        }
        if (!sensorOn)
        {
            tutorial = GameObject.Find("Tutorial");
            if (!tutorialSeen2)
            {
                tutorial.GetComponent<Animator>().Play("testBtn");
                Debug.Log("playing btn");
            }
            else{
                tutorial.GetComponent<SpriteRenderer>().enabled = false;
                tutBackground.GetComponent<SpriteRenderer>().enabled = false;
                DestroyImmediate(tutorial);
                DestroyImmediate(tutBackground);
                Debug.Log("Destroyed");
            }
        }





        // currentPerson defaults to 1. Values other than 1 or 2 play no idle animation, and the
        // same holds for the run and die animations later.
        if (PlayerPrefs.GetInt("currentPerson",1) == 1)
        {
            player.GetComponent<Animator>().Play("catIdle");
        }
        if (PlayerPrefs.GetInt("currentPerson",1) == 2)
        {
            player.GetComponent<Animator>().Play("catIdle2");
        }

    }

    public void Awake()
    {
        // Keeps this object alive across scene loads, so its fields survive the switch to Results.
        DontDestroyOnLoad(transform.gameObject);
        
        // The milestone flags come from PlayerPrefs, so each milestone banner shows once across
        // all sessions, not once per run.
        firstEnemyEvent = loadFirstEnemy("firstEnemy");
        secEnemyEvent = loadFirstEnemy("secEnemy");
        thirdEnemyEvent = loadFirstEnemy("thirdEnemy");
        fourthEnemyEvent = loadFirstEnemy("fourthEnemy");
    }


	// Update is called once per frame
	void Update () {
        
        // The tutorial ends the first time the light goes off, whether the sensor sees darkness or
        // the button is held. It saves the flag for the active mode, enables enemy spawning and
        // sets the player's speed to 7.
        if (!lightOn && tutorial!=null)
        {
            tutorial.GetComponent<SpriteRenderer>().enabled = false;

            if (sensorOn)
            {
                PlayerPrefs.SetInt("tut", 1);
                Debug.Log("tut light seen");
                generator.GetComponent<EnemyGenerator>().enabled = true;
                player.GetComponent<test>().speed = 7;
            }
            else
            {
                PlayerPrefs.SetInt("tut2", 1);
                Debug.Log("tut btn seen");
                generator.GetComponent<EnemyGenerator>().enabled = true;
                player.GetComponent<test>().speed = 7;
            }
            tutBackground.GetComponent<SpriteRenderer>().enabled = false;
            Destroy(tutorial);
            Destroy(tutBackground);
        }


        // speedBuffer keeps the last value of speed other than 0 or 7.
        if (speed != 0 && speed !=7) {

			speedBuffer = speed;

		}


        // All per-frame work stops once stoped is set by backUp, NoUp or the ad window timing out.
        if (!stoped)
        {
            
          generator.GetComponent<EnemyGenerator>().SetScore(trickedGuards);

            // With the comics seen, the UI and the countdown start at once; otherwise once they are gone.
            if (!comicsStart && PlayerPrefs.GetInt("seenComics", 0) != 0)
            {
                UI.GetComponent<Canvas>().enabled = true;
                comicsStart = true;
                counterEvent = true;
            }

            // On a first viewing, the run starts only after all three comics objects are
            // destroyed. The first block runs once, because it sets comicsStart. The second block
            // repeats each frame after that, hiding the skip panel and saving seenComics.
            if(PlayerPrefs.GetInt("seenComics", 0) == 0)
            {
                if (comics1==null&&comics2==null&&comics3==null&&!comicsStart)
                {
                    Debug.Log("Skipped 1 and reme");
                    UI.GetComponent<Canvas>().enabled = true;
                    generator.GetComponent<EnemyGenerator>().enabled = true;
                    comicsStart = true;
                    counterEvent = true;
                    skipPanel.SetActive(false);
                    PlayerPrefs.SetInt("seenComics", 1);
                }
                if (comics1==null&&comics2==null&&comics3==null)
                {
                    Debug.Log("Skipped 2 reme");
                    skipPanel.SetActive(false);
                    PlayerPrefs.SetInt("seenComics", 1);
                }
            }
            else
            {
                Debug.Log("Skipped");
                SkipFunc();
                skipPanel.SetActive(false);
            }
            
            

            // The sensor threshold is strict: 30.5 lux counts as light and exactly 30 counts as
            // dark. The Change control is hidden in sensor mode and shown in button mode.
            if (sensorOn)
            {
                change.SetActive(false);
                float my_light = menu.GetComponent<LightSensorControl>().getLux();

                if (my_light > 30f)
                {
                    lightOn = true;
                    cntr.GetComponent<GameSpriteController>().SetLightOn(lightOn);
                }
                else
                {
                    lightOn = false;
                    cntr.GetComponent<GameSpriteController>().SetLightOn(lightOn);
                }
            }
            else
            {
                change.SetActive(true);
            }

            // The second test overrides the first, so speed 15 gives limits of 30, speed 25 gives
            // 35, and speed 12 or less leaves the previous values.
            if (speed > 12)
            {
                timeDestroyBackLimit = speed + 15;
                timeDestroyGroundLimit = speed + 15;
            }
            if (speed > 20)
            {
                timeDestroyBackLimit = speed + 10;
                timeDestroyGroundLimit = speed + 10;
            }
            // During the countdown the generator's SetGen is called every frame. When the timer
            // drops below zero, the player becomes visible and audible and gets this object's
            // speed.
            if (counterEvent)
            {
                timerCount -= Time.deltaTime;
                firstAnimLaunch = true;
                tutCount.GetComponent<Text>().enabled = true;
                tutCount.GetComponent<Text>().text = (int)timerCount + "...";
                generator.GetComponent<EnemyGenerator>().SetGen();
                if (timerCount < 0)
                {
                    Debug.Log("Time UP ");
                    // Music is unmuted only when soundMusicOn is false, the same inverted test
                    // used for the effect sounds in Die and Tricked.
                    if (!sett.GetComponent<SettingsKeeper>().soundMusicOn)
                    {
                        menu.GetComponent<AudioSource>().mute = false;
                    }
                    tutCount.GetComponent<Text>().enabled = false;
                    counterEvent = false;
                    generator.GetComponent<EnemyGenerator>().SetGen();
                    player.GetComponent<AudioSource>().enabled = true;
                    player.GetComponent<SpriteRenderer>().enabled = true;
                    player.GetComponent<test>().speed = speed;

                    if (PlayerPrefs.GetInt("currentPerson",1) == 1)
                    {
                        player.GetComponent<Animator>().Play("catRun");
                    }
                    if (PlayerPrefs.GetInt("currentPerson",1) == 2)
                    {
                        player.GetComponent<Animator>().Play("catRun2");
                    }
                    
                    
                }
            }
            else
            {
                // Outside a countdown the timer refills toward 3 so the next countdown starts
                // full. Additions stop once it reaches 3, so the last frame can overshoot
                // slightly.
                tutCount.GetComponent<Text>().enabled = false;
                if (timerCount < 3)
                {
                    timerCount += Time.deltaTime;
                }
            }

            // Runs after YesUp: once timerDeath passes zero, spawning resumes, the attacked sprite
            // state clears and both death-sound guards reset.
            if (deathEvent)
            {
                timerDeath -= Time.deltaTime;
                if (timerDeath < 0)
                {
                    deathEvent = false;
                    generator.GetComponent<EnemyGenerator>().enabled = true;
                    cntr.GetComponent<GameSpriteController>().SetAttacked(false);
                    audioCanceller = false;
                    audioCanceller2 = false;
                }
            }
            // The ad offer window opened by transition: if no answer comes within countWindow
            // seconds, the run stops, menu music plays and Results loads.
            if (windowShowedEvent)
            {
                countWindow -= Time.deltaTime;
                timer.GetComponent<Text>().text = (int)countWindow + " ";
                if (countWindow < 0)
                {
                    StopCoroutine(transition());
                    stoped = true;
                    cntr.GetComponent<GameSpriteController>().SetStoped(true);
                    if (aud != null)
                    {
                        aud.clip = menuMusic;
                        aud.Play();
                    }
                    SceneManager.LoadScene("Results");
                }
            }
            // Hides the congratulation banner once its three seconds pass. The countdown keeps
            // running below zero, which is harmless.
            if (firstEnemyEventCount)
            {
                timeFirstEnemy -= Time.deltaTime;
                if (timeFirstEnemy < 0)
                {
                    congrat.GetComponent<Image>().enabled = false;
                }
            }
            if (cameraUpdate)
            {
                camUpdate(24f);
            }
        }
    }
    /// <summary>
    /// In button mode, releasing the button turns the light back on, so holding it means dark. The
    /// ADS counter rises on every release, in either mode.
    /// </summary>
    public void buttonUp()
    {
        ADS.countADS++;
        if (!sensorOn)
        {
            lightOn = true;
            hold = false;
            tutCount.GetComponent<Text>().enabled = false;
            cntr.GetComponent<GameSpriteController>().SetLightOn(lightOn);
        }
    }
    /// <summary>
    /// Pressing the button makes the scene dark and stores the held state; in sensor mode it does
    /// nothing.
    /// </summary>
    public void buttonDown()
    {
        if (!sensorOn)
        {
            lightOn = false;
            hold = true;
            cntr.GetComponent<GameSpriteController>().SetLightOn(lightOn);
        }
    }


    /// <summary>
    /// Leaves the run for the menu. It stops Update, destroys the MenuControl and ProccesController
    /// objects, halts spawning and the player, then asks ADS to show its back action with "Menu".
    /// After this, aud and aud2 refer to the destroyed menu's sources.
    /// </summary>
    public void backUp()
    {
        GameObject proc = GameObject.Find("ProccesController");
        stoped = true;
        cntr.GetComponent<GameSpriteController>().SetStoped(true);
        if (Back != null)
        {
            Back.transform.localScale = new Vector2(1f, 1f);
        }
        if (menu != null)
        {
            Destroy(menu);
        }
        if (proc != null)
        {
            Destroy(proc);
        }
        generator.GetComponent<EnemyGenerator>().enabled = false;
        player.GetComponent<Animator>().StopPlayback();
        player.GetComponent<AudioSource>().enabled = false;
        player.GetComponent<test>().speed = 0;
        FindObjectOfType<ADS>().ShowBack("Menu");
    }
    /// <summary>
    /// The press half of the back button: it plays the click sound and enlarges the button to 1.1,
    /// and backUp restores the scale to 1.
    /// </summary>
    public void backDown()
    {
        if (aud2 != null)
        {
            aud2.Play();
        }
        if (Back != null)
        {
            Back.transform.localScale = new Vector2(1.1f, 1.1f);
        }

    }


    /// <summary>
    /// Declining the ad ends the run. The increment above is overwritten when ADS.countADS is reset
    /// to 0 before Results loads.
    /// </summary>
    public void NoUp()
    {
        ADS.countADS++;
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[]
        {
        new Parameter(FirebaseAnalytics.ParameterItemId, "Реклама Unity"),
        new Parameter(FirebaseAnalytics.ParameterItemName, "Отказ")});

        StopCoroutine(transition());
        stoped = true;
        cntr.GetComponent<GameSpriteController>().SetStoped(true);
        if (aud != null)
        {
            aud.clip = menuMusic;
            aud.Play();
        }
        if (No != null)
        {
            No.transform.localScale = new Vector2(1f, 1f);
        }
        ADS.countADS = 0;
        SceneManager.LoadScene("Results");
    }
    public void NoDown()
    {
        if (aud2 != null)
        {
            aud2.Play();
        }
        if (No != null)
        {
            No.transform.localScale = new Vector2(1.1f, 1.1f);
        }

    }


    /// <summary>
    /// Accepting the ad revives the player. Setting windowShowedEvent false stops the window
    /// timeout in Update. Time.timeScale 0 freezes scaled time. deathEvent starts the 2.2-second
    /// grace period, and adsSeen makes the next transition skip the offer.
    /// </summary>
    public void YesUp()
    {
        ADS.countADS++;
        GameObject me = GameObject.Find("unityAds");
        me.GetComponent<unityAds>().ShowAd();
        Time.timeScale = 0;
        generator.GetComponent<EnemyGenerator>().SetAdsEvent(true);
        generator.GetComponent<EnemyGenerator>().reInstantiate();

        windowShowedEvent = false;
        stopper = true;
        StopCoroutine(transition());
        windowAd.SetActive(false);
        deathEvent = true;
        adsSeen = true;
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[]
       {
        new Parameter(FirebaseAnalytics.ParameterItemId, "Реклама Unity"),
        new Parameter(FirebaseAnalytics.ParameterItemName, "Просмотрено")});
        player.GetComponent<test>().speed = speed;
        if (PlayerPrefs.GetInt("currentPerson",1) == 1)
        {
            player.GetComponent<Animator>().Play("catRun");
        }
        if (PlayerPrefs.GetInt("currentPerson",1) == 2)
        {
            player.GetComponent<Animator>().Play("catRun2");
        }
        player.GetComponent<AudioSource>().enabled = true;
        PlayerPrefs.SetInt("watchAd", 1);
        aud.Play();
        Yes.transform.localScale = new Vector2(1f, 1f);
    }
    public void YesDown()
    {
        aud2.Play();
        Yes.transform.localScale = new Vector2(1.1f, 1.1f);
    }
    /// <summary>
    /// Ignored while deathEvent is set, so a hit during the revive grace period does not kill.
    /// stopper is cleared so a later transition can load Results.
    /// </summary>
    public void Die() {

        if (!deathEvent)
        {
            stopper = false;
            generator.GetComponent<EnemyGenerator>().enabled = false;
            if (PlayerPrefs.GetInt("currentPerson",1) == 1)
            {
                player.GetComponent<Animator>().Play("catDie");
            }
            if (PlayerPrefs.GetInt("currentPerson",1) == 2)
            {
                player.GetComponent<Animator>().Play("catDie2");
            }
            player.GetComponent<AudioSource>().enabled = false;

            // Only the last guard returned by the tag search plays its sound, and only when the
            // light is on and audioCanceller2 has not fired yet. An empty array plays nothing.
            if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn)
            {
                GameObject[] all = GameObject.FindGameObjectsWithTag("guard");

                for (int i = 0; i < all.Length; i++)
                {
                    if (i == all.Length - 1)
                    {
                        if (lightOn && !audioCanceller2)
                        {
                            all[i].GetComponent<AudioSource>().Play();
                            audioCanceller2 = true;
                        }
                    }
                }
            }

            player.GetComponent<test>().speed = 0;
            aud.Stop();
            // The scene change waits inside transition, so the death animation has three seconds
            // to play first.
            StartCoroutine(transition());
        }
    }

    /// <summary>
    /// Each tricked guard adds 0.5 to speed, capped at 37: 36.8 becomes 37.3, then 37. The new
    /// speed is pushed to the player and the monster, and the score to the generator and sprite
    /// controller.
    /// </summary>
    public void Tricked()
    {
            speed += 0.5F;
            if (speed > 37)
            {
                speed = 37;
            }
            trickedGuards++;
            generator.GetComponent<EnemyGenerator>().SetGenTime();
            player.GetComponent<test>().speed = speed;
            monster.GetComponent<mosterPostion>().speed = speed;
            cntr.GetComponent<GameSpriteController>().SetScore(trickedGuards);
        // Milestones at 23, 46, 62 and 87 guards each show the banner for 3 seconds once ever,
        // because they are saved to PlayerPrefs.
        if (trickedGuards == 23 && !firstEnemyEvent)
        {
            congrat.GetComponent<Image>().enabled = true;
            if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn)
            {
                flames.GetComponent<AudioSource>().Play();
            }
            firstEnemyEventCount = true;
            firstEnemyEvent = true;
            saveFirstEnemy("firstEnemy", firstEnemyEvent);
            timeFirstEnemy = 3;
        }
        if (trickedGuards == 46 && !secEnemyEvent)
        {
            congrat.GetComponent<Image>().enabled = true;
            if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn)
            {
                flames.GetComponent<AudioSource>().Play();
            }
            firstEnemyEventCount = true;
            secEnemyEvent = true;

            saveFirstEnemy("secEnemy", secEnemyEvent);
            timeFirstEnemy = 3;
        }
        if (trickedGuards == 62 && !thirdEnemyEvent)
        {
            congrat.GetComponent<Image>().enabled = true;
            if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn)
            {
                flames.GetComponent<AudioSource>().Play();
            }
            firstEnemyEventCount = true;
            thirdEnemyEvent = true;

            saveFirstEnemy("thirdEnemy", thirdEnemyEvent);
            timeFirstEnemy = 3;
        }
        if (trickedGuards == 87 && !fourthEnemyEvent)
        {
            congrat.GetComponent<Image>().enabled = true;
            if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn)
            {
                flames.GetComponent<AudioSource>().Play();
            }
            firstEnemyEventCount = true;
            fourthEnemyEvent = true;

            saveFirstEnemy("fourthEnemy", fourthEnemyEvent);
            timeFirstEnemy = 3;
        }

        // The record banner shows only when the score equals the stored best, not when it exceeds
        // it. A best of 0 never triggers it, and yourRecord limits it to once per run without
        // saving.
        if (trickedGuards == best && !yourRecord&&best!=0)
        {
            congrat.GetComponent<Image>().enabled = true;
            if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn)
            {
                flames.GetComponent<AudioSource>().Play();
            }
            firstEnemyEventCount = true;
            yourRecord = true;
            timeFirstEnemy = 3;
            
        }

    }

    /// <summary>
    /// Waits three seconds of scaled game time, then decides where the run goes. Before any ad:
    /// offline goes straight to Results, online opens the ad window, which Update then times out.
    /// After a revive, a later Die clears stopper, and this branch loads Results with the ADS
    /// counter reset.
    /// </summary>
    IEnumerator transition() {

        yield return new WaitForSeconds(3);

        if (!loaded)                
        {
            if (!adsSeen)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    ADS.countADS = 0;
                    SceneManager.LoadScene("Results");
                    loaded = true;
                }
                else
                {
                    windowShowedEvent = true;
                    windowAd.SetActive(true);
                    if (!sett.GetComponent<SettingsKeeper>().soundEffectsOn && !audioCanceller)
                    {
                        windowAd.GetComponent<AudioSource>().Play();
                        audioCanceller = true;
                    }
                }
            }
            else if (!stopper)
            {
                    if (PlayerPrefs.GetInt("watchAd",0) == 1)
                    {
                    ADS.countADS = 0;
                    SceneManager.LoadScene("Results");
                    PlayerPrefs.SetInt("watchAd",1);
                    }
                    else
                    {
                    ADS.countADS = 0;
                    SceneManager.LoadScene("Results");
                        loaded = true;
                    }
            }

        }
    }

    /// <summary>
    /// Stores the flag as 1 or 0 under the given key, in the format loadFirstEnemy reads back.
    /// </summary>
    public void saveFirstEnemy(string tag, bool warn)
    {
        if (warn)
        {
            PlayerPrefs.SetInt(tag, 1);
        }
        else
        {
            PlayerPrefs.SetInt(tag, 0);
        }
    }

    /// <summary>
    /// Any nonzero stored value reads as true. A missing key falls back to 0 and reads as false.
    /// </summary>
    public bool loadFirstEnemy(string tag)
    {
        int load = PlayerPrefs.GetInt(tag, 0);
        bool fEnemy = true;
        if (load == 0)
        {
            fEnemy = false;
        }
        return fEnemy;
    }
    private void camUpdate(float x) {

        player.GetComponent<AudioSource>().enabled = true;
        
        float camX = cam.transform.position.x;
        float camY = cam.transform.position.y;
        float camZ = cam.transform.position.z;

        camX += 3f * Time.deltaTime;

        if (cam.transform.position.x < x)
        {
            cam.transform.position = new Vector3(camX, camY, camZ);
        }
        else
        {
            cameraUpdate = false;
        }

    }

    /// <summary>
    /// Destroys any comics still present. Once all three report null, Update starts the run on the
    /// first-viewing path, or hides the skip panel otherwise.
    /// </summary>
    public void SkipFunc() {

        if (comics1 != null)
        {
            Destroy(comics1);
        }
        if (comics2 != null)
        {
            Destroy(comics2);
        }
        if (comics3 != null)
        {
            Destroy(comics3);
        }

    }


    void LateUpdate()
    {
    }
}
