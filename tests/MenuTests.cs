/*
 * Checks the main menu: restored settings, character choice and unlocking, panels, name entry, the
 * first-launch warning, store links, button feedback, quitting, the automatic choice of
 * light-sensor control, and localized texts. `Menu` and `Settings` fetch the scene objects again
 * on each use, so they keep working after a relaunch or a fresh start. `Shown` reads a game
 * object's own active flag. Calls made by a test are checked through prefs, scene objects,
 * `Engine.scene` and the text collected in `Play.Out`.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static MenuController Menu
    {
        get { return Play.Get<MenuController>("MenuControl"); }
    }

    static SettingsKeeper Settings
    {
        get { return Play.Get<SettingsKeeper>("SettingsObj"); }
    }

    static bool Shown(string path)
    {
        return Play.Get(path).activeSelf;
    }

    [Fact]
    public void M1_MenuOpensWithSavedControlLockedCharacterAndScoreRowAboveBeatenComputers()
    {
        // Saved control 1 means button mode, so the sensor is off. Character 2 is still locked, so
        // its icon's red channel is 0 and the unlock button shows. A best of 50 places the
        // player's row at y 100, above the computer rows at 50 and 0, while the top row keeps 87.
        Play.Fresh(() =>
        {
            PlayerPrefs.SetInt("control", 1);
            PlayerPrefs.SetInt("currentPerson", 2);
            PlayerPrefs.SetInt("bestScore", 50);
            PlayerPrefs.SetString("username", "Tom");
        });
        Assert.False(Settings.isLightSenseOn);
        Assert.False(Play.Get<AudioSource>("MenuControl").mute);
        Assert.Equal(0f, Play.Get<Image>("CanvasUI/PersonIcon").color.r);
        Assert.True(Shown("CanvasUI/ADSButton"));
        Assert.Equal("Tom: 50", Play.Get<Text>("CanvasUI/Table/Result 5/Res5").text);
        Assert.Equal("Captain: 87", Play.Get<Text>("CanvasUI/Table/Result 1/Res1").text);
        Assert.Equal(100f, Play.Get("CanvasUI/Table/Result 5").transform.position.y);
        Assert.Equal(50f, Play.Get("CanvasUI/Table/Result 3").transform.position.y);
        Assert.Equal(0f, Play.Get("CanvasUI/Table/Result 4").transform.position.y);
    }

    [Fact]
    public void M2_CharacterCyclesAndLockedOneCannotPlay()
    {
        Play.Fresh();
        // The locked character can be selected but cannot start a game. Stepping back to character
        // 1 hides the unlock button.
        Play.Do("call MenuControl ADSRight");
        Assert.Equal(2, PlayerPrefs.GetInt("currentPerson"));
        Play.Do("call MenuControl PlayUp");
        Assert.Equal("Menu", Engine.scene);
        Play.Do("call MenuControl ADSLeft");
        Assert.Equal(1, PlayerPrefs.GetInt("currentPerson"));
        Assert.False(Shown("CanvasUI/ADSButton"));
    }

    [Fact]
    public void M3_UnityAdUnlocksCharacterTwo()
    {
        Play.Fresh();
        // Declining only closes the ad panel. Accepting plays the ad, saves `isAdsWatched` and
        // restores the icon's colour, and then play loads the game scene.
        Play.Do("call MenuControl ADSRight", "call MenuControl ADSButton");
        Assert.True(Shown("CanvasUI/ADSPanel"));
        Play.Do("call MenuControl ADSNo");
        Assert.False(Shown("CanvasUI/ADSPanel"));
        Play.Do("call MenuControl ADSButton", "call MenuControl ADSYes");
        Assert.Contains("Unity ad shown", Play.Out.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("isAdsWatched"));
        Assert.Equal(1f, Play.Get<Image>("CanvasUI/PersonIcon").color.r);
        Play.Do("call MenuControl PlayUp");
        Assert.Equal("Game", Engine.scene);
    }

    [Fact]
    public void M4_PlayShowsLoadingThenGameWithInterstitialOnceTwoPressesCounted()
    {
        Play.Fresh();
        // Play shows the loading screen first, and the game scene loads on the next frame. No
        // interstitial appears on this first launch. After a relaunch, two other button presses
        // before Play are enough for one to appear.
        Menu.PlayUp();
        Assert.True(Shown("CanvasUI/LoadScreen"));
        Engine.Frame();
        Assert.Equal("Game", Engine.scene);
        Assert.DoesNotContain("interstitial shown", Play.Out.ToString());
        Play.Relaunch();
        Play.Do("call MenuControl SettUp", "call MenuControl SettUp", "call MenuControl PlayUp");
        Assert.Contains("AdMob interstitial shown", Play.Out.ToString());
        Assert.Equal("Game", Engine.scene);
    }

    [Fact]
    public void M5_MutedMusicAndClicksReachTheGameAndComeBack()
    {
        Play.Fresh(() => PlayerPrefs.SetInt("tut2", 1));
        // Muting music and clicks in the menu carries into the game and back. Sound effects stay
        // enabled. Pressing the main sound button afterwards unmutes the music source but leaves
        // `soundMusicOn` false.
        Play.Do("call MenuControl MusicUp", "call MenuControl SoundSUp");
        Assert.True(Play.Get<AudioSource>("MenuControl").mute);
        Assert.True(Play.Get("MenuControl").GetComponents<AudioSource>()[1].mute);
        Play.ToRun();
        Assert.True(Play.Get<AudioSource>("MenuControl").mute);
        Assert.True(Settings.soundEffectsOn);
        Play.Do("call ProccesController backUp", "wait 0.1");
        Assert.True(Play.Get<AudioSource>("MenuControl").mute);
        Play.Do("call MenuControl SoundUp");
        Assert.False(Play.Get<AudioSource>("MenuControl").mute);
        Assert.False(Settings.soundMusicOn);
    }

    [Fact]
    public void M6_ControlChoiceIsSavedAndSensorOnlyWhereThereIsOne()
    {
        Play.Fresh();
        // With no lux reading, the device has no light sensor, so choosing the sensor still saves
        // 0 and leaves the sensor off. With a reading, the choice switches between 1 with the
        // sensor off and 0 with the sensor on.
        Play.Do("wait 2.5", "call MenuControl SensorUp");
        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.False(Settings.isLightSenseOn);
        Play.Fresh();
        Play.Do("lux 50", "wait 2.5", "call MenuControl NotSensorUp");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        Assert.False(Settings.isLightSenseOn);
        Play.Do("call MenuControl SensorUp");
        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.True(Settings.isLightSenseOn);
    }

    [Fact]
    public void M7_PanelsOpenAndCloseOneAtATime()
    {
        Play.Fresh();
        // Opening the score table closes settings. `CloseUp2` closes the table, and `CloseUp`
        // toggles the settings panel.
        Play.Do("call MenuControl SettUp");
        Assert.True(Shown("CanvasUI/SettingsPanel"));
        Play.Do("call MenuControl ScoreUp");
        Assert.True(Shown("CanvasUI/Table"));
        Assert.False(Shown("CanvasUI/SettingsPanel"));
        Play.Do("call MenuControl CloseUp2");
        Assert.False(Shown("CanvasUI/Table"));
        Play.Do("call MenuControl CloseUp");
        Assert.True(Shown("CanvasUI/SettingsPanel"));
        Play.Do("call MenuControl CloseUp");
        Assert.False(Shown("CanvasUI/SettingsPanel"));
    }

    [Fact]
    public void ClosingOnePanelLeavesTheOtherToOpenAtOnePress()
    {
        Play.Fresh();
        // Pressing Settings twice closes it again, so a single Score press opens the table, and
        // the same happens the other way round.
        Play.Do("call MenuControl SettUp", "call MenuControl SettUp", "call MenuControl ScoreUp");
        Assert.True(Shown("CanvasUI/Table"));
        Play.Do("call MenuControl ScoreUp", "call MenuControl SettUp");
        Assert.True(Shown("CanvasUI/SettingsPanel"));
    }

    [Fact]
    public void M8_TypedNameIsSavedAndShownAndEmptyKeepsIt()
    {
        Play.Fresh();
        // A typed name is saved and replaces the name on the player's score row. An empty entry
        // keeps the saved name.
        Play.Do("type CanvasUI/NameInput/InputField/Text Tom", "call MenuControl endEditName", "call MenuControl acceptNameUp");
        Assert.Equal("Tom", PlayerPrefs.GetString("username"));
        Assert.Equal("Tom: 0", Play.Get<Text>("CanvasUI/Table/Result 5/Res5").text);
        Assert.False(Shown("CanvasUI/NameInput"));
        Play.Fresh(() => PlayerPrefs.SetString("username", "Tom"));
        Play.Do("type CanvasUI/NameInput/InputField/Text", "call MenuControl endEditName", "call MenuControl acceptNameUp");
        Assert.Equal("Tom", PlayerPrefs.GetString("username"));
    }

    [Fact]
    public void M9_AcceptedWarningStaysHidden()
    {
        // The warning shows on a fresh start; once accepted, it stays hidden after a relaunch.
        Play.Fresh();
        Assert.True(Shown("CanvasUI/Warning"));
        Play.Do("call MenuControl AcceptUp");
        Assert.False(Shown("CanvasUI/Warning"));
        Play.Relaunch();
        Assert.False(Shown("CanvasUI/Warning"));
    }

    [Fact]
    public void M10_LinksOpenStoreAddresses()
    {
        Play.Fresh();
        // The rate and more-games buttons log `OpenURL` calls with the app's store page and the
        // developer's store page.
        Play.Do("call MenuControl RateUp", "call MenuControl MoreGamesUp", "call MenuControl CatMarket");
        string text = Play.Out.ToString();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.norrelia.catthieflightrunner", text);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Norrelia", text);
    }

    [Fact]
    public void M11_IconCanvasShowsAndHides()
    {
        Play.Fresh();
        Play.Do("call MenuControl IconCanvasCall");
        Assert.True(Shown("IconCanvas"));
        Play.Do("call MenuControl IconCanvasClose");
        Assert.False(Shown("IconCanvas"));
    }

    [Fact]
    public void M12_DownPlaysClickAndGrowsButtonUpBringsItBack()
    {
        Play.Fresh();
        // The sensor reading and the wait make the sensor buttons usable. Each pair then has to
        // play a click and scale its button to 1.1 on press, and bring it back to 1 on release.
        // The down method's name labels a failed click check.
        Play.Do("lux 50", "wait 2.5");
        string[,] buttons =
        {
            { "SettDown", "SettUp", "CanvasUI/Settings" }, { "ScoreDown", "ScoreUp", "CanvasUI/Score" },
            { "CloseDown2", "CloseUp2", "CanvasUI/Table/ScoreClose" }, { "MoreGamesDown", "MoreGamesUp", "CanvasUI/MoreGames" },
            { "RateDown", "RateUp", "CanvasUI/Rate" }, { "SoundDown", "SoundUp", "CanvasUI/Sound" },
            { "MusicDown", "MusicUp", "CanvasUI/SettingsPanel/Music" }, { "SoundSDown", "SoundSUp", "CanvasUI/SettingsPanel/SoundS" },
            { "SensorDown", "SensorUp", "CanvasUI/SettingsPanel/Sensor" }, { "NotSensorDown", "NotSensorUp", "CanvasUI/SettingsPanel/NotSensor" },
            { "AcceptDown", "AcceptUp", "CanvasUI/Warning/Accept" }, { "acceptNameDown", "acceptNameUp", "CanvasUI/NameInput/AcceptName" },
            { "PlayDown", "PlayUp", "CanvasUI/Play" }
        };
        // The click source is fetched again and stopped on every pass, so a click still playing
        // from the previous button cannot satisfy the check.
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            AudioSource click = Play.Get("MenuControl").GetComponents<AudioSource>()[1];
            click.Stop();
            Transform button = Play.Get(buttons[i, 2]).transform;
            Play.Do("call MenuControl " + buttons[i, 0]);
            Assert.True(click.isPlaying, buttons[i, 0]);
            Assert.Equal(1.1f, button.localScale.x);
            Play.Do("call MenuControl " + buttons[i, 1]);
            Assert.Equal(1f, button.localScale.x);
        }
    }

    [Fact]
    public void M13_EscapeInMenuQuitsAndResetsControlAndComics()
    {
        Play.Fresh(() =>
        {
            PlayerPrefs.SetInt("control", 1);
            PlayerPrefs.SetInt("seenComics", 1);
        });
        // Escape quits, stops the sensor and logs the time spent. It also resets `control` to -1
        // and `seenComics` and `warn` to 0, even though the warning was just accepted.
        Play.Do("call MenuControl AcceptUp", "key escape");
        Assert.True(Engine.quit);
        Assert.Contains("Sensor stopSensor", Play.Out.ToString());
        Assert.Contains("Spend: ", Play.Out.ToString());
        Assert.Equal(-1, PlayerPrefs.GetInt("control"));
        Assert.Equal(0, PlayerPrefs.GetInt("seenComics"));
        Assert.Equal(0, PlayerPrefs.GetInt("warn"));
    }

    [Fact]
    public void S1_LightCheckChoosesControlOnceAfterTwoSeconds()
    {
        Play.Fresh();
        // The sensor stays on until the check at two seconds, when 10 lux turns it off. Light
        // arriving later does not turn it back on, because the check runs only once.
        Play.Do("lux 10", "wait 1.5");
        Assert.True(Settings.isLightSenseOn);
        Play.Do("wait 1");
        Assert.False(Settings.isLightSenseOn);
        Play.Do("lux 50", "wait 1");
        Assert.False(Settings.isLightSenseOn);
        Play.Fresh();
        // At 50 lux the check turns the sensor on. After a relaunch, 10 lux turns it off again.
        // With no reading at all it stays off and `getSupported` reports false.
        Play.Do("lux 50", "wait 2.5");
        Assert.True(Settings.isLightSenseOn);
        Play.Relaunch();
        Play.Do("lux 10", "wait 2.5");
        Assert.False(Settings.isLightSenseOn);
        Play.Fresh();
        Play.Do("wait 2.5");
        Assert.False(Settings.isLightSenseOn);
        Assert.False(Play.Get<LightSensorControl>("MenuControl").getSupported());
    }

    [Fact]
    public void L1_TextsAndSpritesFollowTheDeviceLanguage()
    {
        Play.Fresh();
        Assert.Equal("Localization/ENG/warning", Play.Get<Image>("CanvasUI/Warning").sprite.name);
        // The language is changed only after `Engine.Reset` and before `Host.Begin`, so the menu
        // loads with Russian texts and sprites from the `RUS` folder. `setKey` swaps a sprite or
        // text to another key in the same language.
        Engine.Reset();
        Application.systemLanguage = SystemLanguage.Russian;
        Host.Begin();
        Assert.Equal("Капитан: 87", Play.Get<Text>("CanvasUI/Table/Result 1/Res1").text);
        Assert.Equal("Localization/RUS/warning", Play.Get<Image>("CanvasUI/Warning").sprite.name);
        Play.Do("call CanvasUI/Warning setKey other");
        Assert.Equal("Localization/RUS/other", Play.Get<Image>("CanvasUI/Warning").sprite.name);
        Play.Do("call MenuControl PlayUp", "wait 0.1");
        Assert.Equal("Пропустить", Play.Get<Text>("SkipPanel/Skip").text);
        Play.Do("call SkipPanel/Skip setKey computer4");
        Assert.Equal("Сторож: 23", Play.Get<Text>("SkipPanel/Skip").text);
    }
}
