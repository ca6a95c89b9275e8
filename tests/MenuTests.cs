/*
 * Drives the welcome, menu, achievements, score and shop scenes through the GameTest helpers.
 * After each press, key or timed wait, the tests check which scene is loaded, which objects
 * outlive a scene load, and what the save and PlayerPrefs hold. Each test begins at the welcome
 * scene on its own data folder. Prefs set inside a test are read by the scenes and objects running
 * after the change.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void WelcomeGoesToTheTutorialUntilItIsTurnedOffThenToTheMenu()
    {
        // With the Tutorial pref at 0, the welcome scene moves on to the tutorial by 3.7 s; with
        // it at 1, the scene is still showing at 2.5 s and has gone to the menu by 3.7 s.
        Wait(3.7f);
        Assert.Equal("Tutorial", Host.Scene);
        PlayerPrefs.SetInt("Tutorial", 1);
        Load("Welcome");
        Wait(2.5f);
        Assert.Equal("Welcome", Host.Scene);
        Wait(1.2f);
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void TransitionOverlaySurvivesTheLoadAndIsGoneAfterIt()
    {
        Load("Achievements");
        GameObject transition = Find("Transition");
        Press("Achievements", "Home");
        // Home first makes the overlay catch input; 0.6 s later the menu is loaded but the
        // transition object is kept, its first child's animator has had the single trigger "next",
        // and 0.6 s after that the object is gone.
        Assert.True(Get<Image>("Overlay").raycastTarget);
        Wait(0.6f);
        Assert.Equal("Menu", Host.Scene);
        Assert.Contains(transition, Host.Objects);
        Assert.Equal(new[] { "next" }, transition.transform.GetChild(0).GetComponent<Animator>().triggers);
        Wait(0.6f);
        Assert.DoesNotContain(transition, Host.Objects);
    }

    [Fact]
    public void MusicPlaysWhileOnPausesWhenOffAndLivesOnAcrossScenes()
    {
        // The Music source made by the welcome scene is playing, pauses within 0.1 s of
        // ToggleMusic being set to 1, and is still the same object once the tutorial has loaded.
        AudioSource music = Get<AudioSource>("Music");
        Assert.True(music.isPlaying);
        PlayerPrefs.SetInt("ToggleMusic", 1);
        Wait(0.1f);
        Assert.False(music.isPlaying);
        Wait(4);
        Assert.Equal("Tutorial", Host.Scene);
        Assert.Same(music, Get<AudioSource>("Music"));
    }

    [Fact]
    public void MenuOptionsFlipSoundAndMusicShowHelpRateAndLoadScenes()
    {
        Load("Menu");
        Assert.False(Find("HelpPanel").activeSelf);
        Press("Menu", "Sound");
        Press("Menu", "Music");
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("ToggleSound"), PlayerPrefs.GetInt("ToggleMusic")));
        // A pref value of 1 means off: each press flips both the pref and its icon, and a second
        // Sound press turns the sound back on.
        Assert.Equal(("SoundOff", "MusicOff"), (Get<Image>("SoundIcon").sprite.name, Get<Image>("MusicIcon").sprite.name));
        Press("Menu", "Sound");
        Assert.Equal(("SoundOn", 0), (Get<Image>("SoundIcon").sprite.name, PlayerPrefs.GetInt("ToggleSound")));
        Press("Menu", "OpenHelp");
        Assert.True(Find("HelpPanel").activeSelf);
        Press("Menu", "OpenHelp");
        Assert.False(Find("HelpPanel").activeSelf);
        // Rate's link is looked for in standard output, so Console.Out is swapped for a
        // StringWriter around the press and put back before the assert.
        TextWriter stdout = System.Console.Out;
        var output = new StringWriter();
        System.Console.SetOut(output);
        Press("Menu", "Rate");
        System.Console.SetOut(stdout);
        Assert.Contains("market://details?id=", output.ToString());
        // Each menu handler loads its scene 0.6 s after the press, and Home loads the menu again.
        foreach (var (handler, scene) in new[] { ("Achievements", "Achievements"), ("Tutorial", "Tutorial"), ("Home", "Menu") }) {
            Load("Menu");
            Press("Menu", handler);
            Wait(0.6f);
            Assert.Equal(scene, Host.Scene);
        }
    }

    [Fact]
    public void ModeButtonThrowsTheClockPartsPlaysTheSoundWhenOnAndLoadsTheMode()
    {
        // ToggleSound 0 means the sound is on, so the Menu source plays only in that pass.
        foreach (int sound in new[] { 0, 1 }) {
            PlayerPrefs.SetInt("ToggleSound", sound);
            Load("Menu");
            Press("Menu", "ToggleModes");
            Assert.True(Find("ModesList").activeSelf);
            Press("Menu", "WordyButton");
            Assert.False(Find("ModesList").activeSelf);
            // Picking a mode hides the list, leaves three children under Clock, unfreezes the Bell
            // and pushes it along negative z, and removes PlayButton; the mode has loaded by 2.6
            // s.
            Assert.Equal(3, Find("Clock").transform.childCount);
            Rigidbody bell = Get<Rigidbody>("Bell");
            Assert.False(bell.isKinematic);
            Assert.True(bell.velocity.z < 0);
            Assert.Equal(sound == 0, Get<AudioSource>("Menu").isPlaying);
            Assert.Equal(0, Count("PlayButton"));
            Wait(2.6f);
            Assert.Equal("Wordy", Host.Scene);
        }
    }

    [Fact]
    public void HalosSpawnInPairsOnTheClockAndAreGoneAfterTheirLife()
    {
        Load("Menu");
        Find("Clock").transform.position = new Vector3(1, 2, 3);
        // By 3.3 s two halos sit at the clock's position with a scale above 1; they are gone 0.5 s
        // later, and a new pair is there 2.5 s after that.
        Wait(3.3f);
        Assert.Equal(2, Count("Halo(Clone)"));
        Transform halo = Find("Halo(Clone)").transform;
        Assert.Equal(new Vector3(1, 2, 3), halo.position);
        Assert.True(halo.localScale.x > 1);
        Wait(0.5f);
        Assert.Equal(0, Count("Halo(Clone)"));
        Wait(2.5f);
        Assert.Equal(2, Count("Halo(Clone)"));
    }

    [Fact]
    public void PlayButtonAlphaFallsToMinusOneRisesToTwoAndTurns()
    {
        Load("Menu");
        Material play = Get<Renderer>("PlayButton").material;
        float min = 0, max = 0;
        // Samples the material's alpha after each of 420 frames: it dips to about -1, peaks at
        // about 2, and at the end is below its peak.
        for (int frame = 0; frame < 420; frame++) {
            Host.Frame(Scenes.FRAME);
            min = System.Math.Min(min, play.color.a);
            max = System.Math.Max(max, play.color.a);
        }
        Assert.InRange(min, -1.02f, -0.99f);
        Assert.InRange(max, 1.99f, 2.02f);
        Assert.True(play.color.a < max);
    }

    [Fact]
    public void BackQuitsInTheMenuReturnsToTheMenuAndPausesAndResumesTheGame()
    {
        Load("Menu");
        // Escape quits from the menu and goes back to the menu from Achievements; in a mode, the
        // first press holds the countdown and the second lets it run again.
        Escape();
        Assert.True(Host.QuitCalled);
        Load("Achievements");
        Escape();
        Wait(0.6f);
        Assert.Equal("Menu", Host.Scene);
        Load("Wordy");
        TimeBehaviour timer = Get<TimeBehaviour>("Game");
        Escape();
        float left = timer.CountDown;
        Wait(1);
        Assert.Equal(left, timer.CountDown);
        Escape();
        Wait(1);
        Assert.True(timer.CountDown < left - 0.9f);
    }

    [Fact]
    public void ScoreSceneShowsScoreAndRecordAndRestartsTheMode()
    {
        // The score scene shows the current score and the record from these prefs, and its restart
        // reloads its own mode.
        PlayerPrefs.SetInt("CurrentScore", 3);
        PlayerPrefs.SetInt("GameModeScore", 7);
        Load("UltimateScore");
        Assert.Equal("SCORE 3\nRECORD 7", Get<Text>("ScoreText").text);
        Press("Score", "RestartGame");
        Wait(0.6f);
        Assert.Equal("Ultimate", Host.Scene);
    }

    [Fact]
    public void ShopBuysOnlyWithEnoughCurrencyAndKeepsItBoughtWithItsIconAfterAReload()
    {
        // A score of 15 in mode 0 gives 15 currency to spend.
        Save().CheckScore(0, 15);
        Load("Menu");
        Assert.Equal("15", Get<Text>("CurrencyText").text);
        Press("Menu", "ToggleShop");
        Assert.True(Find("ShopPanel").activeSelf);
        // Opening the shop hides the play button and the clock.
        Assert.False(Find("PlayButton").activeSelf || Find("Clock").activeSelf);
        Press("NightItem", "ShopButton");
        // With 15 currency the night item is not bought and nothing changes; the wood item costs
        // 10, leaving 5, loses one child, and sets the clock's material and icon.
        Assert.Equal(("15", 2), (Get<Text>("CurrencyText").text, Find("NightItem").transform.childCount));
        Press("WoodItem", "ShopButton");
        Assert.Equal(("5", 1), (Get<Text>("CurrencyText").text, Find("WoodItem").transform.childCount));
        Assert.Equal(("WoodMat", "WoodIcon"), (Get<Renderer>("Quad").material.name, Get<SpriteRenderer>("Icon").sprite.name));
        // The chosen item is tinted cyan and the others stay white.
        Assert.Equal((Color.cyan, Color.white), (Get<Image>("WoodItem").color, Get<Image>("ClockItem").color));
        Assert.True(Save().ShopItem[1]);
        Assert.Equal(5, Save().Currency);
        Press("Menu", "ToggleShop");
        Assert.True(Find("PlayButton").activeSelf && Find("Clock").activeSelf && !Find("ShopPanel").activeSelf);

        // After a reload the bought wood item still has one child but shows yellow, and the menu
        // keeps the wood icon.
        Load("WordyScore");
        Assert.Equal(("5", 1), (Get<Text>("CurrencyText").text, Find("WoodItem").transform.childCount));
        Assert.Equal(Color.yellow, Get<Image>("WoodItem").color);
        Load("Menu");
        Assert.Equal("WoodIcon", Get<SpriteRenderer>("Icon").sprite.name);
    }
}
