/*
 * Checks the smaller rules behind the jobs in JobTests. Each test launches through Play with
 * chosen remote settings, a seed or a setUp action on the game, then reads static fields, scene
 * objects, PlayerPrefs or the captured screen. Several tests launch twice, with fresh: false where
 * the second launch must see the first launch's PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void TheSpeedGrowsEveryThreeSecondsUpToSpeedMaxAndReverseModeStillClimbs()
    {
        // Speed starts at 7, and the first tap already raises it by 1 to 8. Sixty more taps reach
        // the cap of 9, and sixty beyond keep it there.
        Play.Launch("SpeedIni=7 SpeedInc=1 SpeedMax=9");
        Play.Do("tap");
        Assert.Equal(8, Scene.Game.KaipGreitaiEinaDebesys);
        Play.Repeat("tap", 60);
        Assert.Equal(9, Scene.Game.KaipGreitaiEinaDebesys);
        Play.Repeat("tap", 60);
        Assert.Equal(9, Scene.Game.KaipGreitaiEinaDebesys);

        // setUp turns reverse mode on before play. The camera's up vector then points down, with y
        // of -1 to three places, yet its position still rises.
        Play.Launch(setUp: game => game.DeLeModeDeLeReverso = true);
        Play.Do("tap", "wait 0.3");
        Assert.Equal(-1, (Camera.main.transform.rotation * Vector3.up).y, 3);
        Assert.True(Camera.main.transform.position.y > 2);
    }

    [Fact]
    public void NoRowSharesTheLaneOfTheRowBeforeAndNoLongTilesWhenTheModeIsOff()
    {
        Play.Launch(seed: Play.LongSecondRow);
        // Rows far below the camera are destroyed, so each row is kept as it is made.
        var rows = new List<GameObject>();
        for (int tap = 0; tap < 80; tap++)
        {
            Play.Do("tap");
            // Rows are the children of TiesiogUajus, and Except adds only those not seen before.
            rows.AddRange(FrameDriver.Scene.Where(row => row.transform.parent == Scene.Game.TiesiogUajus.transform).Except(rows).ToList());
        }
        float[] lanes = rows.Select(row => row.GetComponent<RectTransform>().anchoredPosition.x).ToArray();
        Assert.True(lanes.Length > 15);
        // The indexed Assert.All compares each lane with the one before it: item 0 of the skipped
        // sequence is lanes[1], checked against lanes[0].
        Assert.All(lanes.Skip(1), (lane, row) => Assert.NotEqual(lanes[row], lane));
        Assert.Contains(Play.All<Debeselisvienas>(), tile => tile.ArSiPlytaYraIlga);

        // The same seed with IlgosPlytosMode off yields no long tile in 80 taps.
        Play.Launch(seed: Play.LongSecondRow, setUp: game => game.IlgosPlytosMode = false);
        Play.Repeat("tap", 80);
        Assert.DoesNotContain(Play.All<Debeselisvienas>(), tile => tile.ArSiPlytaYraIlga);
    }

    [Fact]
    public void AShortOrHalfHoldScoresOneOrTwoMore()
    {
        Play.Launch(seed: Play.LongSecondRow);
        // On the long second row, a 0.05 s hold gives 3 and a 0.3 s hold gives 4.
        Play.Do("tap", "hold 0.05");
        Assert.Contains("TextInGame: 3", Play.Screen());
        Play.Launch(seed: Play.LongSecondRow);
        Play.Do("tap", "hold 0.3");
        Assert.Contains("TextInGame: 4", Play.Screen());
    }

    [Fact]
    public void TappedTilesBelowTheCameraNeverEndTheRunAndBestIsNeverLowered()
    {
        Play.Launch();
        // Forty taps keep the run alive, and no tile's MirtiesTaskeliuzeliukas remains more than
        // 16 below the camera.
        Play.Repeat("tap", 40);
        Assert.False(DebeseliskurisValdoViska.ArJauNezaidziam);
        Assert.DoesNotContain(Play.All<Debeselisvienas>(), tile => tile.MirtiesTaskeliuzeliukas.transform.position.y < Camera.main.transform.position.y - 16);
        int score = DebeseliskurisValdoViska.PlytuVienteai;
        Play.Do("wait 4");
        Assert.Contains("Best: " + score, Play.Screen());

        // fresh: false keeps the saved best, so a run scoring 1 still shows and stores the
        // earlier, higher score.
        Play.Launch(fresh: false);
        Play.Do("tap", "wait 3");
        Assert.Contains("Score: 1\nBest: " + score, Play.Screen());
        Assert.Equal(score, PlayerPrefs.GetInt("best"));
    }

    [Fact]
    public void WithAdIntTwoEverySecondRestartShowsAnAdAndNoneWhileAdOnIsFalse()
    {
        // AdInt=2 over four restarts gives two ads, one every second restart. Without AdOn, even
        // AdInt=1 shows none.
        Play.Launch("AdOn=true AdInt=2");
        for (int restart = 0; restart < 4; restart++)
        {
            Play.Do("tap", "wait 2.5", "restart");
        }
        Assert.Equal(2, Play.Count("Ad: "));

        Play.Launch("AdInt=1");
        Play.Do("tap", "wait 2.5", "restart", "tap", "wait 2.5", "restart");
        Assert.Equal(0, Play.Count("Ad: "));
    }

    [Fact]
    public void AMissingRemoteKeyTakesItsDefaultAndTheNextLaunchStartsFromTheSavedValues()
    {
        Play.Launch("SpeedIni=9 PrivacyPolicyUrl=https://example.com/privacy");
        // This launch gives no remote keys. Speed falls back to its default of 7.2003, while the
        // first link keeps the saved PrivacyPolicyUrl and the link labelled "Privacy policy" keeps
        // the default address.
        Play.Launch("", fresh: false);
        Assert.Equal(7.2003f, Scene.Game.KaipGreitaiEinaDebesys);
        var links = Play.All<NustatymuygtukuScriptas>();
        Assert.Equal("https://example.com/privacy", links.First().TheUrlText);
        Assert.Equal("https://unity3d.com/legal/privacy-policy", links.Last(link => link.SimpleText.text == "Privacy policy").TheUrlText);
    }

    [Fact]
    public void AnOptionalUpdateKeepsTheExitButton()
    {
        Play.Launch("UpdOn=true UpdOpt=true");
        Play.Do("later");
        Assert.DoesNotContain("Message:", Play.Screen());
    }

    [Fact]
    public void SongNamesOnlineIdsAndLocks()
    {
        Play.Launch("LckInt=1");
        // With LckInt=1 one song shows as locked, and the ids run 0 to 4 in list order.
        Assert.Contains("Song: Night Run\nLock: locked\nSong: Blue Hour", Play.Screen());
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Play.All<BatonoKurShopescriptas>().Select(song => song.zeId));
        // Without AdOn no ad is shown, so pressing a locked song leaves it locked and the list
        // open.
        Play.Do("song 1", "song 1");
        Assert.Equal(0, PlayerPrefs.GetInt("song1"));
        Assert.Contains("Song: Rain Steps", Play.Screen());

        Play.Launch("AdOn=true LckInt=1");
        // With AdOn and LckInt=1, a single ad unlocks song 3.
        Play.Do("song 1", "song 3");
        Assert.Equal(1, PlayerPrefs.GetInt("song3"));
        Play.Do("song 3");
        Assert.DoesNotContain("Song:", Play.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("SongPlayingId"));
    }

    [Fact]
    public void TheFirstLinkOpensTheDefaultPrivacyPolicyWhenNoneIsSet()
    {
        Play.Launch();
        // With no PrivacyPolicyUrl saved, the first settings link opens the default address.
        Play.Do("settings", "link 0");
        Assert.Contains("Opened https://unity3d.com/legal/privacy-policy\n", Play.Output.ToString());
    }
}
