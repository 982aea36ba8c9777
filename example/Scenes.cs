// The scenes Menu, Game and Results, built in code as their scene files would hold them: the objects
// that the scripts find by name or hold in a field, their components, and the fields set, private
// [SerializeField] ones too. Art is not here; sprites and sounds are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// An unknown scene name builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Menu":
                Menu();
                break;
            case "Game":
                Game();
                break;
            case "Results":
                Results();
                break;
        }
    }

    /// <summary>
    /// A null parent leaves the object at the root. The object is made inactive only after it is
    /// placed.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    static GameObject Label(string name, GameObject parent, string text = "", bool active = true)
    {
        GameObject g = Make(name, parent, active);
        g.AddComponent<Text>().text = text;
        return g;
    }

    /// <summary>Sets a field as the scene file would, public or [SerializeField] private.</summary>
    static void Set(object target, string field, object value)
    {
        // A name with no such instance field makes GetField return null, so SetValue throws.
        // Private fields declared on a base class are not found.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>CanvasUI/Table with "Result 1".."Result 5", each holding its "ResN" text, top row first.</summary>
    static GameObject Table(GameObject canvas, bool active, bool animated)
    {
        GameObject table = Make("Table", canvas, active);
        for (int i = 1; i <= 5; i++)
        {
            // The rows sit at y 200, 150, 100, 50 and 0, so Result 1 is the top row.
            GameObject row = Make("Result " + i, table, true, 0, 250 - 50 * i);
            Label("Res" + i, row);
            if (animated)
            {
                row.AddComponent<Animator>();
            }
        }
        return table;
    }

    static void Menu()
    {
        Make("SettingsObj").AddComponent<SettingsKeeper>();
        ADS ads = Make("AdsObject").AddComponent<ADS>();
        ads.bottom_banner = "menu-banner";
        ads.intersitial_banner = "interstitial";
        ads.unity = "rewardedVideo";
        ads.appache = "appache-interstitial";
        GameObject adsUnity = Make("unityAds");
        adsUnity.AddComponent<unityAds>();

        GameObject canvas = Make("CanvasUI");
        canvas.AddComponent<Canvas>();
        // In the menu the table starts hidden and has no Animators; Results builds it shown and
        // animated.
        GameObject table = Table(canvas, false, false);
        GameObject name = Make("NameInput", canvas);
        Label("Text", Make("InputField", name));
        GameObject setPanel = Make("SettingsPanel", canvas, false);
        GameObject warn = Make("Warning", canvas);
        warn.AddComponent<Image>();
        warn.AddComponent<LocalizedImage>().key = "warning";
        GameObject icon = Make("PersonIcon", canvas);
        icon.AddComponent<Image>();
        // IconCanvas is a root with its own Canvas, not a child of CanvasUI, and it starts hidden.
        GameObject iconCanvas = Make("IconCanvas", null, false);
        iconCanvas.AddComponent<Canvas>();

        GameObject menu = Make("MenuControl");
        MenuController mc = menu.AddComponent<MenuController>();
        menu.AddComponent<LightSensorControl>();
        // GetComponents<AudioSource>() returns these in the order they are added: menu music
        // first, click second.
        menu.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/menu");
        menu.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/click");
        mc.adsUnity = adsUnity;
        // Each name must match a MenuController field exactly, case included, as with SetPanel and
        // NamePanel.
        Set(mc, "personIcon", icon);
        Set(mc, "adsButton", Make("ADSButton", canvas));
        Set(mc, "adsPanel", Make("ADSPanel", canvas, false));
        Set(mc, "play", Make("Play", canvas));
        Set(mc, "sound", Make("Sound", canvas));
        Set(mc, "rate", Make("Rate", canvas));
        Set(mc, "more", Make("MoreGames", canvas));
        Set(mc, "settings", Make("Settings", canvas));
        Set(mc, "score", Make("Score", canvas));
        Set(mc, "music", Make("Music", setPanel));
        Set(mc, "soundS", Make("SoundS", setPanel));
        Set(mc, "sensor", Make("Sensor", setPanel));
        Set(mc, "notsensor", Make("NotSensor", setPanel));
        Set(mc, "close", Make("Close", setPanel));
        Set(mc, "warn", warn);
        Set(mc, "accept", Make("Accept", warn));
        Set(mc, "SetPanel", setPanel);
        Set(mc, "scoreTable", table);
        // ScoreClose is a child of the table, so it is hidden and shown with the table.
        Set(mc, "scoreClose", Make("ScoreClose", table));
        Set(mc, "NamePanel", name);
        Set(mc, "AcceptName", Make("AcceptName", name));
        Set(mc, "loadScreen", Make("LoadScreen", canvas, false));
        Set(mc, "iconCanvas", iconCanvas);
        Set(mc, "scene", 1);
    }

    static void Game()
    {
        Make("EnemyGenerator").AddComponent<EnemyGenerator>();
        GameObject player = Make("Player", null, true, 0, -2);
        // No speed is set here, so it stays 0 until a script sets it.
        player.AddComponent<test>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>().enabled = false;
        player.AddComponent<SpriteRenderer>().enabled = false;
        Make("Main Camera").transform.position = new Vector3(0, 0, -10);
        Make("tutPlayer").AddComponent<SpriteRenderer>();
        // The monster starts 8 units behind the Player, at the same height.
        Make("monster", null, true, -8, -2).AddComponent<mosterPostion>();
        GameObject tutorial = Make("Tutorial");
        tutorial.AddComponent<Animator>();
        tutorial.AddComponent<SpriteRenderer>();
        Make("BackFon").AddComponent<SpriteRenderer>();
        Make("unityAds").AddComponent<unityAds>();

        GameObject ui = Make("UI");
        ui.AddComponent<Canvas>();
        Make("Change", ui);
        Label("TutorialCount", ui);
        GameObject sprites = Make("SpriteController");
        GameSpriteController look = sprites.AddComponent<GameSpriteController>();
        // The score label starts at "0" before any SetScore.
        look.scoreLabel = Label("Score", ui, "0");
        look.dark = Make("Dark", ui, false);
        look.alarm = Make("Alarm", ui, false);

        GameParameters gp = Make("ProccesController").AddComponent<GameParameters>();
        gp.UI = ui;
        gp.Back = Make("Back", ui);
        gp.congrat = Make("congrat", ui);
        gp.congrat.AddComponent<Image>().enabled = false;
        gp.flames = Make("flames", ui);
        gp.flames.AddComponent<AudioSource>();
        gp.windowAd = Make("windowAd", ui, false);
        gp.windowAd.AddComponent<AudioSource>();
        gp.Yes = Make("Yes", gp.windowAd);
        gp.No = Make("No", gp.windowAd);
        gp.timer = Label("timer", gp.windowAd);
        // SkipPanel is a root with its own Canvas, so hiding UI leaves it untouched.
        gp.skipPanel = Make("SkipPanel");
        gp.skipPanel.AddComponent<Canvas>();
        gp.skip = Label("Skip", gp.skipPanel);
        gp.skip.AddComponent<LocalizedText>().key = "skip";
        gp.message = Make("message", ui, false);
        gp.comics1 = Make("comics1");
        gp.comics2 = Make("comics2");
        gp.comics3 = Make("comics3");
        // Each comic page gets its own SpriteRenderer and touch handler.
        foreach (GameObject comic in new[] { gp.comics1, gp.comics2, gp.comics3 })
        {
            comic.AddComponent<SpriteRenderer>();
            comic.AddComponent<comicsTouch>();
        }
    }

    static void Results()
    {
        GameObject canvas = Make("CanvasUI");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>();
        foreach (string button in new[] { "Rate", "Home", "Restart", "Share" })
        {
            Make(button, canvas);
        }
        Table(canvas, true, true);
        foreach (string back in new[] { "mainBackground", "background", "background2", "Bush" })
        {
            Make(back).AddComponent<SpriteRenderer>();
        }
        GameObject tile = Make("Tile (2)", null, true, 0, -4);
        tile.AddComponent<SpriteRenderer>();
        tile.AddComponent<TileSpawner>();
        Make("SpriteController").AddComponent<SpriteControllerResult>();
    }
}
