/*
 * Each test resets the shared static engine through Play.Fresh with chosen prefs, then drives runs
 * with typed commands and checks what they left: Results table texts, saved prefs, animator
 * states, scene names, spawned tiles and ad console output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultsTests
{
    /// <summary>A run from the menu (or from Restart) that ends with the given score, declined into Results.</summary>
    static void RunTo(int score, string start)
    {
        // After the given start command the comics are skipped and 3.2 seconds pass, so the
        // countdown has ended and the run is live.
        Play.Do(start, "call ProccesController SkipFunc", "wait 3.2");
        // The score the table shows equals the number of Tricked calls, so RunTo(30) leads to
        // "Player: 30".
        Play.Tricked(score);
        // The run dies, the follow-up prompt is declined with NoUp, and the final 0.1 seconds let
        // the Results table fill in.
        Play.Do("call ProccesController Die", "wait 3.2", "call ProccesController NoUp", "wait 0.1");
    }

    [Fact]
    public void R1_TableShowsTheRunAgainstTheBestAndSavesANewBest()
    {
        Play.Fresh(() => PlayerPrefs.SetInt("tut2", 1));
        RunTo(30, "call MenuControl PlayUp");
        Assert.Equal("Player: 30", Play.Get<Text>("CanvasUI/Table/Result 5/Res5").text);
        Assert.Equal("Watchman: 23", Play.Get<Text>("CanvasUI/Table/Result 4/Res4").text);
        Assert.Equal(30, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal("transition1", Play.Get<Animator>("CanvasUI/Table/Result 5").state);
        Assert.Equal(1, PlayerPrefs.GetInt("anim12"));
        // After Results the run's controller object no longer exists.
        Assert.Null(Play.Get("ProccesController"));
        // A weaker second run, started by Restart, keeps best 30 on row 5, and that row sits at y
        // 50 with its animator disabled.
        RunTo(10, "call SpriteController RestartUp");
        Assert.Equal("Player: 30", Play.Get<Text>("CanvasUI/Table/Result 5/Res5").text);
        Assert.Equal(30, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal(50f, Play.Get("CanvasUI/Table/Result 5").transform.position.y);
        Assert.False(Play.Get<Animator>("CanvasUI/Table/Result 5").enabled);
        // With a saved best of 46, a new best of 50 ends in a different animator state than the
        // first best of 30.
        Play.Fresh(() => PlayerPrefs.SetInt("bestScore", 46));
        RunTo(50, "call MenuControl PlayUp");
        Assert.Equal("transition23", Play.Get<Animator>("CanvasUI/Table/Result 5").state);
    }

    [Fact]
    public void R2_DayBackgroundAndTheSpawnedTile()
    {
        Play.Fresh(() => PlayerPrefs.SetInt("tut2", 1));
        RunTo(0, "call MenuControl PlayUp");
        Assert.Equal("Sprites/day/BG/BG", Play.Get<SpriteRenderer>("background").sprite.name);
        Assert.Equal("Sprites/day/Tiles/2", Play.Get<SpriteRenderer>("Tile (2)").sprite.name);
        GameObject placed = Engine.objects.Find(g => g.name == "Prefabs/TileDay(Clone)");
        // The spawned day tile sits exactly one unit right of Tile (2), and that tile's init flag
        // is cleared afterwards.
        Assert.Equal(Play.Get("Tile (2)").transform.position.x + 1, placed.transform.position.x);
        Assert.False(Play.Get<TileSpawner>("Tile (2)").init);
    }

    [Fact]
    public void R3_HomeGoesToMenuAndRestartToANewRun()
    {
        Play.Fresh(() => PlayerPrefs.SetInt("tut2", 1));
        RunTo(5, "call MenuControl PlayUp");
        Play.Do("call SpriteController RestartUp");
        // RestartUp switches to Game at once, and the new run only starts after the 0.1 second
        // wait, with its trickedGuards back at 0.
        Assert.Equal("Game", Engine.scene);
        Play.Do("wait 0.1");
        Assert.Equal(0, Play.Run.trickedGuards);
        Play.Do("call ProccesController Die", "wait 3.2", "call ProccesController NoUp", "call SpriteController HomeUp", "wait 0.1");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal("Player: 5", Play.Get<Text>("CanvasUI/Table/Result 5/Res5").text);
    }

    [Fact]
    public void A1_AdsLoadAtStartAndAlternateOnceTheCountReachesTwo()
    {
        Play.Fresh();
        ADS ads = Play.Get<ADS>("AdsObject");
        Assert.Contains("AdMob banner loaded", Play.Out.ToString());
        Assert.True(ads.appacheLoaded);
        ADS.countADS = 2;
        ads.ShowAds("Menu");
        ADS.countADS = 1;
        ads.ShowAds("Menu");
        ADS.countADS = 2;
        ads.ShowAds("Menu");
        ADS.countADS = 2;
        ads.ShowGoogleAds();
        ADS.countADS = 2;
        ads.ShowAds("Menu");
        ADS.countADS = 2;
        ads.ShowGoogleAds();
        // Only lines containing " shown " count, and the first word of each names the network that
        // showed.
        string[] shown = System.Array.FindAll(Play.Out.ToString().Split('\n'), l => l.Contains(" shown "));
        // Six show calls give five shown lines in this order.
        Assert.Equal(new[] { "AppAche", "AdMob", "AdMob", "AppAche", "AdMob" }, System.Array.ConvertAll(shown, l => l.Split(' ')[0]));
        Assert.True(ads.appacheLoaded);
    }
}
