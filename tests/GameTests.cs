/*
 * Drives the running game through scripted taps, waits and light-sensor readings and checks what
 * the player sees and what is saved. Each test starts from `Play.Fresh`, and most first mark the
 * button tutorial as seen so play starts without it. `Play.ToRun` brings a test to an active run,
 * and the `Play.Run` fields are read against the on-screen text. Ad and analytics calls are
 * checked by searching the text collected in `Play.Out`.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Setting the `tut2` pref before launch lets the run start without the button-mode tutorial,
    /// which G1 shows is the pref written when that tutorial finishes.
    /// </summary>
    static void TutorialSeen()
    {
        PlayerPrefs.SetInt("tut2", 1);
    }

    /// <summary>
    /// The animator on the `Player` object; its `state` name shows whether the cat is running or
    /// caught.
    /// </summary>
    static Animator Cat
    {
        get { return Play.Get<Animator>("Player"); }
    }

    [Fact]
    public void G1_TutorialPlaysOncePerControlModeAndHidingCompletesIt()
    {
        // Two passes. The button tutorial writes `tut2` and does not return after going back to
        // the menu. Then, with the sensor reading 50 lux, the sensor tutorial is shown instead and
        // writes `tut`.
        Play.Fresh();
        Play.ToRun();
        Assert.Equal("testBtn", Play.Get<Animator>("Tutorial").state);
        Play.Do("call ProccesController buttonDown", "wait 0.1");
        Assert.Null(Play.Get("Tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("tut2"));
        Play.Do("call ProccesController backUp", "wait 0.1", "call MenuControl PlayUp", "wait 0.1");
        Assert.Null(Play.Get("Tutorial"));
        Play.Fresh();
        Play.Do("lux 50");
        Play.ToRun();
        Assert.Equal("testSense", Play.Get<Animator>("Tutorial").state);
        // Dropping to 10 lux counts as the darkness the sensor tutorial asks for, so the tutorial
        // closes.
        Play.Do("lux 10", "wait 0.1");
        Assert.Null(Play.Get("Tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("tut"));
    }

    [Fact]
    public void G2_ComicsGoByTapOrSkipAndLaterRunsSkipThem()
    {
        Play.Fresh();
        // After two of the three comic taps nothing is saved yet and the `UI` canvas stays off.
        // The third tap saves `seenComics` and starts the countdown.
        Play.Do("wait 2.5", "call MenuControl PlayUp", "wait 0.1", "call comics1 OnMouseDown", "call comics2 OnMouseDown", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("seenComics"));
        Assert.False(Play.Get<Canvas>("UI").enabled);
        Play.Do("call comics3 OnMouseDown", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("seenComics"));
        Assert.Equal("2...", Play.Get<Text>("UI/TutorialCount").text);
        Assert.False(Play.Get("SkipPanel").activeSelf);
        Play.Do("call ProccesController backUp", "wait 0.1", "call MenuControl PlayUp", "wait 0.1");
        Assert.Null(Play.Get("comics2"));
        Play.Fresh();
        // With `seenComics` unset, skipping also saves the flag, so the comics are not shown on
        // later runs.
        Play.Do("call MenuControl PlayUp", "wait 0.1", "call ProccesController SkipFunc", "wait 0.1");
        Assert.Null(Play.Get("comics1"));
        Assert.Equal(1, PlayerPrefs.GetInt("seenComics"));
    }

    [Fact]
    public void G3_CountdownThenTheCatRunsAtTheCurrentSpeed()
    {
        // The countdown text steps once a second from "2..." to "0...". Speed stays 0 until the
        // second after "0...", then becomes the base 25 and the counter hides.
        Play.Fresh(TutorialSeen);
        Play.Do("wait 2.5", "call MenuControl PlayUp", "call ProccesController SkipFunc", "wait 0.1");
        Text count = Play.Get<Text>("UI/TutorialCount");
        Assert.Equal("2...", count.text);
        Play.Do("wait 1");
        Assert.Equal("1...", count.text);
        Play.Do("wait 1");
        Assert.Equal("0...", count.text);
        Assert.Equal(0f, Play.Get<test>("Player").speed);
        Play.Do("wait 1");
        Assert.Equal(25f, Play.Get<test>("Player").speed);
        Assert.Equal("catRun", Cat.state);
        Assert.False(count.enabled);
    }

    [Fact]
    public void G4_LightFollowsSensorAbove30OrTheHeldButton()
    {
        Play.Fresh(TutorialSeen);
        // The sensor threshold is strict: 30 lux counts as dark and shows `UI/Dark`, and 31 lux
        // counts as light again.
        Play.Do("lux 50");
        Play.ToRun();
        Assert.True(Play.Run.getLight());
        Play.Do("lux 30", "wait 0.1");
        Assert.False(Play.Run.getLight());
        Assert.True(Play.Get("UI/Dark").activeSelf);
        Play.Do("lux 31", "wait 0.1");
        Assert.True(Play.Run.getLight());
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // In button mode, holding the button makes it dark and releasing it makes it light.
        Play.Do("call ProccesController buttonDown");
        Assert.False(Play.Run.getLight());
        Play.Do("call ProccesController buttonUp");
        Assert.True(Play.Run.getLight());
        Assert.False(Play.Get("UI/Dark").activeSelf);
    }

    [Fact]
    public void G5_GuardsPassedInTheDarkCountAndCatchTheCatInTheLight()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // Five seconds in the dark passes guards. Each one adds 0.5 to the base speed of 25, so 4
        // guards give 27, and the score label shows the count.
        Play.Do("call ProccesController buttonDown", "wait 5");
        int score = Play.Run.trickedGuards;
        Assert.True(score > 0);
        Assert.Equal(25 + 0.5f * score, Play.Run.speed);
        Assert.Equal(score.ToString(), Play.Get<Text>("UI/Score").text);
        // Back in the light no more guards are counted, and within three seconds one catches the
        // cat and the alarm shows.
        Play.Do("call ProccesController buttonUp", "wait 3");
        Assert.Equal(score, Play.Run.trickedGuards);
        Assert.Equal("catDie", Cat.state);
        Assert.True(Play.Get("UI/Alarm").activeSelf);
    }

    [Fact]
    public void SpeedStopsAt37()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // Thirty guards would give 25 + 0.5 × 30 = 40, but both the run and the player component
        // stop at 37.
        Play.Tricked(30);
        Assert.Equal(37f, Play.Run.speed);
        Assert.Equal(37f, Play.Get<test>("Player").speed);
    }

    [Fact]
    public void MilestoneBannerShowsOnceEverAndTheBestOncePerRun()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        Image banner = Play.Get<Image>("UI/congrat");
        // The first milestone is at 23. Twenty-two guards leave the banner off, and the 23rd shows
        // it and saves `firstEnemy`, so the banner is not shown for this milestone again.
        Play.Tricked(22);
        Assert.False(banner.enabled);
        Play.Tricked(1);
        Assert.True(banner.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("firstEnemy"));
        // A stored best of 20 makes the banner show once when the next run reaches 20. Three more
        // guards in that run do not show it again, even after it is hidden by hand.
        PlayerPrefs.SetInt("bestScore", 20);
        Play.Do("call ProccesController backUp", "wait 0.1", "call MenuControl PlayUp", "wait 3.2");
        banner = Play.Get<Image>("UI/congrat");
        Play.Tricked(20);
        Assert.True(banner.enabled);
        banner.enabled = false;
        Play.Tricked(3);
        Assert.False(banner.enabled);
    }

    [Fact]
    public void BannerHiddenAfterThreeSecondsShowsAgainAt46()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        Play.Tricked(23);
        // The banner hides itself after about three seconds. The second milestone is reached at 23
        // + 23 = 46 guards.
        Play.Do("call ProccesController buttonDown", "wait 3.5");
        Assert.False(Play.Get<Image>("UI/congrat").enabled);
        Play.Tricked(23);
        Assert.True(Play.Get("UI/congrat").activeSelf);
        Assert.True(Play.Get<Image>("UI/congrat").enabled);
    }

    [Fact]
    public void ThirdMilestoneIsAt62()
    {
        // With the first two milestone flags already saved, only the third one is left. It is not
        // reached at 61 and is reached at 62, which saves `thirdEnemy`.
        Play.Fresh(() =>
        {
            TutorialSeen();
            PlayerPrefs.SetInt("firstEnemy", 1);
            PlayerPrefs.SetInt("secEnemy", 1);
        });
        Play.ToRun();
        Play.Tricked(61);
        Assert.False(Play.Get<Image>("UI/congrat").enabled);
        Play.Tricked(1);
        Assert.True(Play.Get<Image>("UI/congrat").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("thirdEnemy"));
    }

    [Fact]
    public void G6_DeathOffersContinueForSixSecondsThenResultsAndOfflineGoesStraightThere()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // The continue window opens between 2.8 and 3.2 seconds after death, with its timer at "5
        // ". It stays open through a further 5.5 seconds and the results screen loads by 6.0. When
        // offline, no window is shown and the results screen loads by 3.2 seconds.
        Play.Do("call ProccesController Die", "wait 2.8");
        Assert.False(Play.Get("UI/windowAd").activeSelf);
        Play.Do("wait 0.4");
        Assert.True(Play.Get("UI/windowAd").activeSelf);
        Assert.Equal("5 ", Play.Get<Text>("UI/windowAd/timer").text);
        Play.Do("wait 5.5");
        Assert.Equal("Game", Engine.scene);
        Play.Do("wait 0.5");
        Assert.Equal("Results", Engine.scene);
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        Play.Do("offline", "call ProccesController Die", "wait 3.2");
        Assert.Equal("Results", Engine.scene);
    }

    [Fact]
    public void G7_ContinueAfterTheAdRunsOnWithGraceAndNoSecondOffer()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // Accepting the ad restores normal time scale and the run speed. A second death right away
        // is ignored during a grace period that is over by 2.3 seconds. The death after that goes
        // straight to results without another offer.
        Play.Do("call ProccesController Die", "wait 3.2", "call ProccesController YesUp");
        Assert.Contains("Unity ad shown", Play.Out.ToString());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Get("UI/windowAd").activeSelf);
        Assert.Equal(Play.Run.speed, Play.Get<test>("Player").speed);
        Play.Do("call ProccesController Die");
        Assert.Equal("catRun", Cat.state);
        Play.Do("wait 2.3", "call ProccesController Die");
        Assert.Equal("catDie", Cat.state);
        Play.Do("wait 3.2");
        Assert.Equal("Results", Engine.scene);
    }

    [Fact]
    public void G8_DeclineGoesToResults()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // Declining loads results at once and logs an analytics event with the refusal item name.
        Play.Do("call ProccesController Die", "wait 3.2", "call ProccesController NoUp");
        Assert.Equal("Results", Engine.scene);
        Assert.Contains("item_name=Отказ", Play.Out.ToString());
    }

    [Fact]
    public void G9_BackGoesToMenuThroughTheBackAdAndButtonsGiveFeedback()
    {
        Play.Fresh(TutorialSeen);
        Play.ToRun();
        // The second `AudioSource` on `MenuControl` plays button clicks. It is stopped first so
        // that `isPlaying` proves the press started it.
        AudioSource click = Play.Get("MenuControl").GetComponents<AudioSource>()[1];
        Play.Do("call ProccesController NoDown", "call ProccesController YesDown");
        Assert.Equal(1.1f, Play.Get("UI/windowAd/No").transform.localScale.x);
        Assert.Equal(1.1f, Play.Get("UI/windowAd/Yes").transform.localScale.x);
        click.Stop();
        Play.Do("call ProccesController backDown");
        Assert.True(click.isPlaying);
        Assert.Equal(1.1f, Play.Get("UI/Back").transform.localScale.x);
        // Setting the counter to 2 before Back makes the back-to-menu ad appear. The final check
        // asserts the banner loaded exactly once.
        ADS.countADS = 2;
        Play.Do("call ProccesController backUp");
        Assert.Contains("AppAche ad shown", Play.Out.ToString());
        Assert.Equal("Menu", Engine.scene);
        Assert.Single(Play.Out.ToString().Split('\n'), l => l.StartsWith("AdMob banner loaded"));
    }
}
