/*
 * Checks the main menu scene, index 0: the defaults a first start saves, the settings panel, mode
 * and stake choice, the quit panel and the link buttons. Each case begins with Play.Start, which
 * wipes PlayerPrefs, so only a later Engine.Load sees values set during the run. Settings changes
 * are saved at once, and Blurred reads the main camera's Blur, which is on while a panel or popup
 * is open and off again once it has closed.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// Found by tag on every read, so it follows a reloaded menu.
    /// </summary>
    static bool Blurred => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Blur>().enabled;

    [Fact]
    public void FirstStartWritesTheDefaultsAndALaterLoadShowsTheSavedSettings()
    {
        Play.Start();
        // After the wipe in Play.Start these are the values the first start writes; the keys must
        // be used exactly as spelled here.
        Assert.Equal(6f, PlayerPrefs.GetFloat("CurrentDogSpeed"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal("tilt", PlayerPrefs.GetString("Controller"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Senstivity"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameQuality"));
        Assert.Equal(0, PlayerPrefs.GetInt("AutoAttack"));
        Assert.Equal(0, PlayerPrefs.GetInt("RaceBet"));
        Assert.Equal(" ", PlayerPrefs.GetString("GameType"));
        PlayerPrefs.SetInt("TotalCoins", 120);
        PlayerPrefs.SetInt("TotalScore", 75);
        // Totals set after load reach the screen within 0.1 s of frames.
        Play.Do("wait 0.1");
        Assert.Contains("totalCoinsiPhone: \"120\"", Play.Screen);
        Assert.Contains("totalScoreiPhone: \"75\"", Play.Screen);

        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("GameQuality", 4);
        PlayerPrefs.SetInt("AutoAttack", 1);
        PlayerPrefs.SetString("Controller", "Gamepad");
        PlayerPrefs.SetFloat("Senstivity", 0.8f);
        // Reloading the menu keeps PlayerPrefs, so the settings panel shows the values saved
        // above, with Gamepad marked and tilt not.
        Engine.Load(0);
        string screen = Play.Do("wait 0.1", "setting", "show");
        Assert.Contains("gamesound [off]", screen);
        Assert.Contains("fantastic [on]", screen);
        Assert.Contains("AutoAttack [on]", screen);
        Assert.Contains("senstivity 0.80", screen);
        Assert.Contains("GamepadSelected", screen);
        Assert.DoesNotContain("TiltSelected", screen);
    }

    [Fact]
    public void SettingsSaveEachChangeAndBackClosesThePanelASecondLater()
    {
        Play.Start();
        Assert.Contains("settingpanel", Play.Do("setting", "show"));
        Assert.True(Blurred);
        // Every change is saved at once; ChangeController 2 is Touch, 3 Gamepad and 1 tilt, and
        // the slider value is compared to three decimals.
        Play.Do("toggle gamesound", "toggle bgmusic", "toggle AutoAttack", "toggle fantastic", "ChangeController 2", "slide senstivity 0.3");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        // Turning music off also disables the menu's AudioSource.
        Assert.False(GameObject.Find("MainMenu").GetComponent<AudioSource>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("AutoAttack"));
        Assert.Equal(4, PlayerPrefs.GetInt("GameQuality"));
        Assert.Equal("Touch", PlayerPrefs.GetString("Controller"));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Senstivity"), 3);
        // ManualAttack saves AutoAttack 0 and simple saves GameQuality 2, so each pair of toggles
        // writes the same key.
        Play.Do("toggle ManualAttack", "toggle simple", "toggle bgmusic");
        Assert.Equal(0, PlayerPrefs.GetInt("AutoAttack"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameQuality"));
        Assert.True(GameObject.Find("MainMenu").GetComponent<AudioSource>().enabled);
        string screen = Play.Do("ChangeController 3", "show");
        Assert.Equal("Gamepad", PlayerPrefs.GetString("Controller"));
        Assert.Contains("GamepadSelected", screen);
        Assert.DoesNotContain("TouchSelected", screen);
        Play.Do("ChangeController 1");
        Assert.Equal("tilt", PlayerPrefs.GetString("Controller"));

        // back 1 closes the panel after about a second: still there at 0.9 s, gone by 1.1 s, with
        // the blur off and the title back.
        Play.Do("back 1", "wait 0.9");
        Assert.Contains("settingpanel", Play.Screen);
        screen = Play.Do("wait 0.2", "show");
        Assert.DoesNotContain("settingpanel", screen);
        Assert.Contains("GameTitle", screen);
        Assert.False(Blurred);
    }

    [Theory]
    [InlineData(1, "GameplayRacing")]
    [InlineData(2, "GameplayHunting")]
    [InlineData(3, "GameplayHuntingRace")]
    public void AQuickGameLoadsItsSceneSevenSecondsAfterPlay(int module, string scene)
    {
        Play.Start();
        // Play with no mode chosen keeps the menu even after 8 s.
        Play.Do("startgame", "wait 8");
        Assert.Contains("Scene 0 MainMenu", Play.Screen);
        Assert.DoesNotContain("PlayButton", Play.Do("GameModules " + module, "show"));
        // The play button appears only once a mode is picked, not for the module alone.
        Assert.Contains("PlayButton", Play.Do("QuickMode " + module, "show"));
        Assert.Contains("loadingpanel", Play.Do("startgame", "show"));
        // Loading takes about seven seconds: still scene 0 at 6.8 s, the game scene by 7.1 s. Its
        // index is module + 1, so module 2 gives "Scene 3 GameplayHunting".
        Assert.Contains("Scene 0", Play.Do("wait 6.8", "show"));
        Assert.Contains("Scene " + (module + 1) + " " + scene, Play.Do("wait 0.3", "show"));
    }

    [Fact]
    public void AStakeIsKeptOnlyWhenTheCoinsCoverIt()
    {
        Play.Start();
        // With 300 coins, stake button 3 (250) fits and button 4 does not.
        PlayerPrefs.SetInt("TotalCoins", 300);
        string screen = Play.Do("GameModules 1", "BetMode 1", "show");
        Assert.Contains("RacingBets", screen);
        Assert.DoesNotContain("PlayButton", screen);
        Assert.Contains("PlayButton", Play.Do("SelectBet 3", "show"));
        // Choosing a stake saves it and marks the game BetRace; before that there is no play
        // button.
        Assert.Equal(250, PlayerPrefs.GetInt("RaceBet"));
        Assert.Equal("BetRace", PlayerPrefs.GetString("GameType"));

        screen = Play.Do("SelectBet 4", "show");
        // A stake beyond the coins opens BetPopup, keeps the earlier 250 and shows no play button.
        Assert.Contains("BetPopup", screen);
        Assert.DoesNotContain("PlayButton", screen);
        Assert.Equal(250, PlayerPrefs.GetInt("RaceBet"));
        Assert.True(Blurred);
        // The popup closes between 0.4 and 0.6 s after CloseBetPopUp, and the blur goes with it.
        Assert.Contains("BetPopup", Play.Do("CloseBetPopUp", "wait 0.4", "show"));
        Assert.DoesNotContain("BetPopup", Play.Do("wait 0.2", "show"));
        Assert.False(Blurred);
        Play.Do("QuickMode 1");
        // Going back to quick mode clears the stake to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("RaceBet"));
    }

    [Fact]
    public void QuitSlidesInOnEscapeOutOnNoAndYesEndsTheProgram()
    {
        Play.Start();
        // The quit panel slides in within 0.2 s, hiding the title and blurring the camera; no
        // removes the panel entirely.
        string screen = Play.Do("quitgame", "wait 0.2", "show");
        Assert.Contains("quitpanel", screen);
        Assert.DoesNotContain("GameTitle", screen);
        Assert.True(Blurred);
        Play.Do("no", "wait 0.2");
        screen = Play.Screen;
        Assert.DoesNotContain("quitpanel", screen);
        Assert.Contains("GameTitle", screen);
        Assert.False(Blurred);
        Assert.Null(GameObject.Find("quitpanel"));

        // Escape opens the same panel, and yes sets Engine.QuitRequested.
        Assert.Contains("quitpanel", Play.Do("key Escape", "wait 0.2", "show"));
        Play.Do("yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void LinksOpenTheirAddressesOrTheComingSoonPopup()
    {
        Play.Start();
        // Play.Log holds the console's error output since Play.Start; each opened address is
        // written there, so two links give exactly two "Open URL" lines.
        Play.Do("moreGames", "FacebookLink");
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Play.Log.ToString());
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Play.Log.ToString(), "Open URL").Count);
        foreach (string link in new[] { "VRLink", "championship", "shop" })
        {
            // Each of these three shows ComingSoonPopup, which closes within 0.6 s; InAppStore
            // loads the Upgrade scene instead.
            Assert.Contains("ComingSoonPopup", Play.Do(link, "show"));
            Assert.DoesNotContain("ComingSoonPopup", Play.Do("CloseComingSoonPopup", "wait 0.6", "show"));
        }
        Assert.Contains("Scene 1 Upgrade", Play.Do("InAppStore", "show"));
    }
}
