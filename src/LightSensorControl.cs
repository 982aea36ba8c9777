/*
 * Polls an Android light-sensor plugin every frame and, once a two-second countdown runs out,
 * decides whether the sensor works and whether the reading exceeds a threshold, reporting that to
 * MenuController through SetSensor. Start must run first, since it creates the plugin object that
 * Update and stop call. The PlayerPrefs key "sense" holds 1 once the above-or-below choice is
 * made, so that choice is made once per launch; quitting resets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightSensorControl : MonoBehaviour
{
    private GameObject menu;
    private GameObject test;
    private float lux = -75;
    private AndroidJavaObject ajc;
    private bool oneTime = false;
    private bool oneTime2 = false;
    private bool controlState = false;
    private bool supported = true;

    /// <summary>
    /// Lux threshold: a reading of 35 gives SetSensor(true), 8 gives SetSensor(false), and exactly
    /// 20 matches neither, so the check repeats next frame.
    /// </summary>
    private int sensitive = 20;
    private float timeToDeterminate = 2f;
    /// <summary>
    /// Set by the first Start of a launch, which clears a flag left by a launch that ended without
    /// OnApplicationQuit.
    /// </summary>
    private static bool launched = false;

    public void SetState(bool s)
    {
        controlState = s;
    }
    public bool GetState()
    {
        return controlState;
    }

    public bool getSupported()
    {
        return supported;
    }

    // Use this for initialization
    void Start()
    {
        // The current Android activity is handed to the plugin's initSensor.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        menu = GameObject.Find("MenuControl");
        ajc = new AndroidJavaObject("com.library.lightsensorlast.Sensor");
        ajc.Call("initSensor", jo);
        ajc.Call("startSensor");  
        if (!launched)
        {
            launched = true;
            PlayerPrefs.SetInt("sense", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        lux = ajc.Call<float>("getLux");
        timeToDeterminate -= Time.deltaTime;
        if (timeToDeterminate < 0)
        {
            // A negative reading marks the sensor unsupported; this branch is not gated by the
            // flag, so it runs every frame after the countdown.
            if (lux < 0)
            {
                supported = false;
                menu.GetComponent<MenuController>().SetSensor(false);
                controlState = true;
                PlayerPrefs.SetInt("sense", 1);
            }
            
                if (PlayerPrefs.GetInt("sense", 0) == 0)
                {
                    if (lux > sensitive)
                    {
                        supported = true;
                        menu.GetComponent<MenuController>().SetSensor(true);
                        controlState = true;
                        PlayerPrefs.SetInt("sense", 1);
                    }
                    if (lux < sensitive && lux > 0)
                    {
                        supported = true;
                        menu.GetComponent<MenuController>().SetSensor(false);
                        controlState = true;
                        PlayerPrefs.SetInt("sense", 1);
                    }
                }
            
        }
    }
    void OnApplicationQuit()
    {
        Debug.Log("Application ending after " + Time.time + " seconds");
        // Clearing the flag lets the next launch redo the above-or-below choice.
        PlayerPrefs.SetInt("sense", 0);
    }
    public float getLux()
    {
        return lux;
    }
    public void stop() {
        ajc.Call("stopSensor");
    }
}
