/*
 * Plays the game end to end through Play. Each test launches the scene with its own remote
 * settings file and fresh PlayerPrefs, then drives it with text commands such as tap, wait, hold,
 * restart and link. It then checks the captured console output, the last screen drawn after the
 * final "--" marker, the active scene objects, PlayerPrefs and the static fields of
 * DebeseliskurisValdoViska. Launches share static state and environment variables, so the tests
 * run one at a time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One short test for each job of the game.
public class JobTests
{
    [Fact]
    public void StartMakesFiveRowsMutesTheMusicAndShowsTheMessageWhenUpdOn()
    {
        // Five rows of Debeselisvienas exist before any tap, and the music stays silent until the
        // first tap.
        Play.Launch("UpdOn=true");
        Assert.Equal(5, Play.All<Debeselisvienas>().Count);
        Assert.Equal(0, Scene.Game.MuzikaDeLePlayero.GetComponent<AudioSource>().volume);
        Assert.Contains("Message: A new version is out", Play.Screen());
    }

    [Fact]
    public void TapsScoreAndTheCameraClimbsMakingRows()
    {
        Play.Launch();
        // Two taps 0.3 s apart give a score of 2 and two more rows, five to seven, while the
        // camera climbs past 2.45.
        Play.Do("tap", "wait 0.3", "tap");
        Assert.Contains("TextInGame: 2", Play.Screen());
        Assert.DoesNotContain("TapToStart", Play.Screen());
        Assert.True(Camera.main.transform.position.y > 2.45f);
        Assert.Equal(7, Play.All<Debeselisvienas>().Count);
        Assert.Contains("Sound: First Light - The Tilers plays from 2.5 s", Play.Output.ToString());
        Assert.True(Scene.Game.MuzikaDeLePlayero.GetComponent<AudioSource>().volume > 0);
    }

    [Fact]
    public void HoldingALongTileToTheTopScoresThreeMore()
    {
        // With this seed the second row is long, so the hold lands on it. Holding 0.8 s reaches 5,
        // against 3 and 4 for the shorter holds in RuleTests.
        Play.Launch(seed: Play.LongSecondRow);
        Play.Do("tap", "hold 0.8");
        Assert.Contains("TextInGame: 5", Play.Screen());
    }

    [Fact]
    public void AMissedTileEndsTheRunAndTheDeathPanelFollowsASecondLater()
    {
        Play.Launch();
        // A second with no tap lets a tile pass and ends the run: the music stops, the death sound
        // plays and the in-game score goes away.
        Play.Do("tap", "wait 1");
        Assert.Contains("Sound: First Light - The Tilers stops", Play.Output.ToString());
        Assert.Contains("Sound: Death plays once", Play.Output.ToString());
        Assert.DoesNotContain("TextInGame", Play.Screen());
        Assert.DoesNotContain("Score", Play.Screen());
        // The Score and Best panel needs about one more second. On fresh PlayerPrefs, best equals
        // this run's 1 and is saved under "best".
        Play.Do("tap", "wait 1");
        Assert.Contains("Score: 1", Play.Screen());
        Assert.Contains("Best: 1", Play.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("best"));
    }

    [Fact]
    public void RestartLoadsTheSceneAgainWithAnAd()
    {
        // AdInt=1 gives an ad on the first restart. "AdOn: " is printed once per scene load, so
        // twice here.
        Play.Launch("AdOn=true AdInt=1");
        Play.Do("tap", "wait 2", "restart");
        Assert.Equal(1, Play.Count("Ad: "));
        Assert.Equal(2, Play.Count("AdOn: "));
        Assert.Contains("TextInGame: 0", Play.Screen());
        Assert.Contains("TapToStart", Play.Screen());
        Assert.Equal(5, Play.All<Debeselisvienas>().Count);
    }

    [Fact]
    public void RemoteSettingsAreTakenSavedAndApplied()
    {
        // Spaces become line breaks in the settings file, so each key=value pair stands on its own
        // line.
        Play.Launch("AdOn=true AdInt=3 UpdOn=true UpdOpt=true UpdSource=https://example.com/update SpeedIni=9 SpeedInc=0.5 SpeedMax=12 "
            + "PrivacyPolicyUrl=https://example.com/privacy LckInt=4 MultipleSongsModeOn=false");
        Assert.True(DebeseliskurisValdoViska.AdOn && DebeseliskurisValdoViska.UpdOn && DebeseliskurisValdoViska.UpdOpt);
        Assert.Equal(3, DebeseliskurisValdoViska.AdInt);
        Assert.Equal(4, DebeseliskurisValdoViska.LckInt);
        Assert.Equal("https://example.com/update", DebeseliskurisValdoViska.UpdSource);
        Assert.Equal(9, Scene.Game.KaipGreitaiEinaDebesys);
        Assert.Equal(12, PlayerPrefs.GetFloat("SpeedMax"));
        Assert.Equal("https://example.com/privacy", PlayerPrefs.GetString("PrivacyPolicyUrl"));
        Assert.Equal(0, PlayerPrefs.GetInt("MultipleSongsModeOn"));
        Assert.DoesNotContain("Song:", Play.Screen());
    }

    [Fact]
    public void AMandatoryUpdateHidesTheExitUntilUpdateIsPressed()
    {
        Play.Launch("UpdOn=true UpdOpt=false UpdSource=https://example.com/update");
        // With UpdOpt=false, "later" leaves the message up. Only after "update" opens the source
        // does "later" close it.
        Play.Do("later");
        Assert.Contains("Message:", Play.Screen());
        Play.Do("update", "later");
        Assert.Contains("Opened https://example.com/update", Play.Output.ToString());
        Assert.DoesNotContain("Message:", Play.Screen());
    }

    [Fact]
    public void TheSongListShowsOnTheFirstLoadAndWhenAskedFor()
    {
        Play.Launch();
        Assert.Contains("Song: First Light\nArtist: The Tilers", Play.Screen());
        Assert.Contains("Song: Far Away\nArtist: Cloud Choir", Play.Screen());
        // The reloaded scene shows no song list; it comes back only through the "songs" command.
        Play.Do("tap", "wait 2", "restart");
        Assert.DoesNotContain("Song:", Play.Screen());
        Play.Do("songs");
        Assert.Contains("Song: First Light", Play.Screen());
    }

    [Fact]
    public void ALockedSongUnlocksAfterLckIntAdsAndIsChosen()
    {
        Play.Launch("AdOn=true LckInt=2");
        // LckInt=2 needs two ad views. The first press leaves song1 at 0, the second stores 1, and
        // only the third press chooses the song, closing the list and swapping the clip.
        Play.Do("song 1");
        Assert.Equal(0, PlayerPrefs.GetInt("song1"));
        Play.Do("song 1");
        Assert.Equal(2, Play.Count("Ad: "));
        Assert.Equal(1, PlayerPrefs.GetInt("song1"));
        Play.Do("song 1");
        Assert.Equal(1, PlayerPrefs.GetInt("SongPlayingId"));
        Assert.DoesNotContain("Song:", Play.Screen());
        Assert.Equal("Rain Steps - Mia Keys", Scene.Game.MuzikaDeLePlayero.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void TheSettingsPanelOpensItsLinks()
    {
        Play.Launch("PrivacyPolicyUrl=https://example.com/privacy");
        // The first and last "link 1" come while the settings panel is closed and open nothing.
        // That leaves two openings: privacy from link 0 and more games from link 1.
        Play.Do("link 1", "settings", "link 0", "link 1", "close", "link 1");
        Assert.Equal(2, Play.Count("Opened "));
        Assert.Contains("Opened https://example.com/privacy\n", Play.Output.ToString());
        Assert.Contains("Opened https://example.com/more-games\n", Play.Output.ToString());
    }

    [Fact]
    public void AFinishedAdRunsFinalizeAdOnceAndNotOnTheNextAd()
    {
        Play.Launch();
        AdsManager.Instance.Initialize();
        // AdsProvider is a private instance field, so it is read by reflection once Initialize has
        // run.
        var provider = (AdsProviderBase)typeof(AdsManager).GetField("AdsProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AdsManager.Instance);
        int runs = 0;
        provider.FinalizeAd = () => runs++;
        AdsManager.Instance.ShowVideoAd();
        AdsManager.Instance.ShowVideoAd();
        // The callback runs after the first ad and is then set to null, so the second ad does not
        // run it again.
        Assert.Equal(1, runs);
        Assert.Null(provider.FinalizeAd);
        Assert.Equal(2, Play.Count("Ad: "));
    }
}
