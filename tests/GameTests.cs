/*
 * Drives the game through the Player stub the way a player would: each test loads a scene, sends
 * the same typed commands as the console loop and checks the returned screen line, which lists the
 * active objects in scene order with their text, partial fill or sprite name. Player, Time and
 * PlayerPrefs are static, so all tests share their state, and tests that depend on saved progress
 * set it first. A click or set costs one frame and a wait costs seconds divided by 0.02.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test and clears the
    /// quit flag that ExitAndEscapeQuitFromTheMainMenuOnly leaves set, along with the time scale.
    /// </summary>
    public GameTests()
    {
        Player.quit = false;
        Time.timeScale = 1;
    }

    [Fact]
    public void PlayShowsLevelSelectionAndBackReturns()
    {
        Player.Load(0);
        Assert.StartsWith("scene 0: MenuManager levelselectionpanel soundbutton ", Player.Run("click play"));
        Assert.StartsWith("scene 0: MenuManager mainMenu soundbutton ", Player.Run("click Backlevel"));
    }

    [Fact]
    public void LocksAreHiddenUpToTheSavedLevel()
    {
        PlayerPrefs.SetInt("Level", 3);
        // With Level 3 saved, locklevel4 must directly follow soundbutton, so no lower lock may be
        // shown.
        Assert.Contains(" soundbutton locklevel4 locklevel5 locklevel6 Level0 ", Player.Load(0));
    }

    [Fact]
    public void StartLevelButtonsLoadTheirScenes()
    {
        for (int level = 0; level < 7; level++)
        {
            Player.Load(0);
            // The click sets a pending load that runs at the end of the click's frame, so the
            // returned line already shows the new scene after its first frame; button n opens
            // scene n + 1.
            Assert.StartsWith("scene " + (level + 1) + ": GameManager ", Player.Run("click startLevel" + level));
        }
    }

    [Fact]
    public void SoundLogicMutesAndUnmutes()
    {
        Player.Load(0);
        Assert.Contains(" soundbutton=soundoff ", Player.Run("click soundlogic"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Contains(" soundbutton=soundon ", Player.Run("click soundlogic"));
        Assert.False(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void MoreAppsAndShareOpenTheStore()
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Player.Load(0);
        Player.Run("click MoreApps");
        Player.Run("click ShareApps");
        Console.SetOut(console);
        string store = "https://play.google.com/store/apps/developer?id=Sample+Studio\n";
        // Load and Run return their text rather than print it, so the captured output holds only
        // the two lines that OpenURL writes.
        Assert.Equal(store + store, printed.ToString());
    }

    [Fact]
    public void ExitAndEscapeQuitFromTheMainMenuOnly()
    {
        Player.Load(0);
        Player.Run("click play");
        Player.Run("key Escape");
        Assert.False(Player.quit);
        Player.Run("click Backlevel");
        Player.Run("key Escape");
        Assert.True(Player.quit);
        // Escape has just set the flag, so it is cleared to check Exit on its own.
        Player.quit = false;
        Player.Run("click Exit");
        Assert.True(Player.quit);
    }

    [Fact]
    public void LevelStartsWithGameplayFullHealthAndCountdown()
    {
        Assert.Equal("scene 1: GameManager gamePlayDialodge timeTxt=\" 0:59:9\" parkingSign healthImage parkingimg=0.01", Player.Load(1));
    }

    [Fact]
    public void PauseFreezesTheCountdownUntilResume()
    {
        Player.Load(1);
        string paused = Player.Run("click pause");
        Assert.StartsWith("scene 1: GameManager pauseMenuDialodge timeTxt=\" 0:59:9\"", paused);
        Assert.Equal(paused, Player.Run("wait 1"));
        Player.Run("click resume");
        Assert.StartsWith("scene 1: GameManager gamePlayDialodge timeTxt=\" 0:58:9\"", Player.Run("wait 1"));
    }

    [Fact]
    public void HealthBarFollowsHealthInStepsOfTenAndZeroEndsTheGame()
    {
        Player.Load(1);
        Assert.Contains(" healthImage=0.5 ", Player.Run("set playerHealth 50"));
        Assert.Contains(" healthImage=0.5 ", Player.Run("set playerHealth 45"));
        Player.Run("set playerHealth 0");
        // The set runs one frame, and wait 0.02 rounds to one more frame before the game over
        // panel is expected.
        Assert.StartsWith("scene 1: GameManager gameOverDialodge ", Player.Run("wait 0.02"));
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGameAndRestartReloadsTheLevel()
    {
        Player.Load(2);
        Player.Run("set timeValue 0.5");
        // wait 1 runs 50 frames of 0.02 seconds, well past the half second left.
        Assert.StartsWith("scene 2: GameManager gameOverDialodge timeTxt=\" 0:0:0\"", Player.Run("wait 1"));
        Assert.StartsWith("scene 2: GameManager gamePlayDialodge timeTxt=\" 0:59:9\"", Player.Run("click Restart"));
    }

    [Fact]
    public void LevelClearShowsItsPanelWhoseButtonsLoadScenes()
    {
        Player.Load(3);
        Assert.Matches("^scene 3: GameManager levelClearDialodge timeTxt=\"[^\"]*\" healthImage ", Player.Run("set isLevelClear true"));
        Assert.StartsWith("scene 4: GameManager gamePlayDialodge ", Player.Run("click Next"));
        Player.Run("set isLevelClear true");
        Assert.StartsWith("scene 1: ", Player.Run("click RestartGame"));
        Player.Run("set isLevelClear true");
        Assert.StartsWith("scene 0: ", Player.Run("click Menu"));
    }

    [Fact]
    public void ParkingSignFillsOverFourSecondsAndEmptiesWhenHidden()
    {
        Player.Load(1);
        // Load ran one frame and wait 1.98 rounds to 99 more, so 100 frames (two seconds) give
        // half fill; wait 2.02 adds 101 frames, reaching full fill, which Show prints as the bare
        // name.
        Assert.EndsWith(" parkingimg=0.5", Player.Run("wait 1.98"));
        Assert.EndsWith(" parkingSign healthImage parkingimg", Player.Run("wait 2.02"));
        Assert.EndsWith(" healthImage parkingimg=0", Player.Run("set isLevelClear true"));
    }

    [Fact]
    public void ClearingALevelUnlocksTheNextAndNeverLowersProgress()
    {
        PlayerPrefs.SetInt("Level", 0);
        Player.Load(1);
        Player.Run("set isLevelClear true");
        // Clearing level 1 with saved progress 0 must make locklevel2 the first lock shown on the
        // menu.
        Assert.Contains(" soundbutton locklevel2 ", Player.Run("click Menu"));
        PlayerPrefs.SetInt("Level", 3);
        Player.Load(1);
        Player.Run("set isLevelClear true");
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }
}
