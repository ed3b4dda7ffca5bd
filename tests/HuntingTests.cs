/*
 * Plays the hunting scenes from the main menu, module 2 (the hunt) and module 3 (the hunting
 * race), and checks their timelines, attacks, catches, payouts and menus. StartHunt goes through
 * Play.Start, so PlayerPrefs are wiped and the first-start defaults written before this run's
 * AutoAttack and TotalCoins values, and then Play.Game picks the mode and waits for the scene to
 * load. Waits add up: each continues from the time the previous step reached, so every time in a
 * test counts from the scene load. The helper properties look objects up again on each use, so
 * they follow restarts and reloads.
 */
using System.Linq;
using SpeederRunGame;
using SWS;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class HuntingTests
{
    /// <summary>
    /// Play.Ui casts the host's current UI controller with "as", so this is null unless a hunting
    /// scene is loaded.
    /// </summary>
    static HuntingGameplayController Hunt => Play.Ui<HuntingGameplayController>();
    static PlayerDogController Player => Hunt.playerController[0];
    /// <summary>
    /// Lanes 1 to 4 are the objects "AI1" to "AI4"; if one is missing, Find returns null and
    /// GetComponent throws.
    /// </summary>
    static AIDogsRunning AI(int lane) => GameObject.Find("AI" + lane).GetComponent<AIDogsRunning>();
    static GameObject Rabbit => GameObject.Find("Rabbit");
    static readonly string[] Panels = { "QuickWinPanel", "BetWinPanel", "QuickLossPanel", "BetLossPanel", "QuickWellPlayedPanel", "BetWellPlayedPanel" };
    /// <summary>
    /// GameObject.Find sees only active objects, so this is the first result panel on screen, or
    /// null while none is shown.
    /// </summary>
    static string ShownPanel => Panels.FirstOrDefault(p => GameObject.Find(p) != null);

    /// <summary>A first start with the AutoAttack setting, then a hunt (module 2) or hunting race (3), quick or with stake button bet.</summary>
    static void StartHunt(int module, int autoAttack, int bet = 0, int coins = 0)
    {
        Play.Start();
        // Set after Play.Start, whose wipe and first start would overwrite it, and before
        // Play.Game so the scene loads with it; 1 removes the attack button and lets the dog bite
        // by itself.
        PlayerPrefs.SetInt("AutoAttack", autoAttack);
        // The catch cases seed 300 so a stake can be paid and the payout computed from a known
        // base.
        PlayerPrefs.SetInt("TotalCoins", coins);
        Play.Game(module, bet);
    }

    [Fact]
    public void TheHuntStartsOnItsTimeline()
    {
        StartHunt(2, 0);
        Play.Do("wait 0.1");
        // At 0.1 s after load only the crane camera is up; the demo camera follows by about 8 s
        // and the main camera by about 17 s.
        Assert.NotNull(GameObject.FindGameObjectWithTag("CraneCamera"));
        Assert.Null(GameObject.FindGameObjectWithTag("DogsDemo"));
        Assert.Null(GameObject.FindGameObjectWithTag("MainCamera"));
        Assert.NotNull(GameObject.Find("StartPoint"));
        // The spawner times are static fields that each scene sets on load: in the hunt, pickups
        // from 26 s every 8 s and hurdles from 28 s every 10 s.
        Assert.Equal(new[] { 26f, 8f, 28f, 10f }, new[] { ActiveSpawner.PickupSpawner_initialTime, ActiveSpawner.PickupSpawner_RepeatTime,
            HurdlesSpawner.HurdlesSpawnerInitialTime, HurdlesSpawner.HurdlesSpawnerRepeatTime });
        Play.Do("wait 8");
        Assert.Null(GameObject.FindGameObjectWithTag("CraneCamera"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("DogsDemo"));
        Play.Do("wait 9");
        Assert.NotNull(GameObject.FindGameObjectWithTag("MainCamera"));
        Assert.Null(GameObject.FindGameObjectWithTag("DogsDemo"));
        // At about 17 s the pickup spline is parked at 0.001 while the rabbit drops in; a second
        // later pickups run at 9 and hurdles at 7.
        Assert.Equal(0.001f, Hunt.HuntingPickupSpline[0].speed);
        Assert.NotNull(GameObject.Find("DroppingRabbit"));
        Assert.DoesNotContain("controls", Play.Screen);

        Play.Do("wait 1");
        Assert.Equal(new[] { 9f, 7f }, new[] { Hunt.HuntingPickupSpline[0].speed, Hunt.HuntingHurdlesSpline[0].speed });
        Assert.Null(GameObject.Find("DroppingRabbit"));
        Assert.True(Rabbit.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
        Assert.Contains("controls", Play.Screen);
        Assert.DoesNotContain("CountDown", Play.Screen);
        // The countdown appears within half a second after the controls show.
        Assert.Contains("CountDown", Play.Do("wait 0.5", "show"));
        Vector3 rabbitAt = Rabbit.transform.position;
        Play.Do("wait 3.8");
        // About 22.4 s after load the player's dog is still on its start line at z 0, and 0.4 s
        // later the rabbit has not moved either.
        Assert.Equal(0f, Player.dogs[0].transform.position.z);
        Play.Do("wait 0.4");
        Assert.Equal(rabbitAt, Rabbit.transform.position);
        // The timer text stays empty until the run starts.
        Assert.Equal("", Hunt.Timer.text);
        Play.Do("wait 0.4");
        float average = Enumerable.Range(1, 4).Average(lane => AI(lane).agent.speed);
        // In the hunt the rabbit's spline speed is the mean of the four AI agents' speeds plus 1,
        // to three decimals; in the hunting race below it is the plain mean.
        Assert.Equal(average + 1, Rabbit.GetComponent<RabbitScript>().rabbitSpline.speed, 3);
        Assert.True(Rabbit.transform.position.z > rabbitAt.z);
        Assert.True(Player.dogs[0].transform.position.z > 0f);
        // A reading of 0.58 s at about 23.6 s after load puts the timer's start near 23 s.
        Assert.Contains("Timer: \"00:00.58\"", Play.Do("wait 0.4", "show"));
        Play.Do("wait 11.3");
        // The crane is still there at about 34.9 s and gone by 35.1 s, and the hunt has no race
        // cabin.
        Assert.NotNull(GameObject.FindGameObjectWithTag("Crane"));
        Play.Do("wait 0.2");
        Assert.Null(GameObject.FindGameObjectWithTag("Crane"));
        Assert.Null(GameObject.FindGameObjectWithTag("RaceCabin"));

        // The hunting race: the finish of the speed band and all three spawners, released at 18 s.
        StartHunt(3, 0);
        Play.Do("wait 0.1");
        Assert.NotNull(GameObject.Find("Finish5"));
        // The player's win point is the scene's Finish5 Transform itself.
        Assert.Same(GameObject.Find("Finish5").transform, Player.Winpoints);
        // In the hunting race coins, pickups and hurdles all start at 26 s and repeat every 8 s.
        Assert.Equal(new[] { 26f, 8f, 26f, 8f, 26f, 8f }, new[] { ActiveSpawner.CoinSpawner_initialTime, ActiveSpawner.CoinSpawner_RepeatTime,
            ActiveSpawner.PickupSpawner_initialTime, ActiveSpawner.PickupSpawner_RepeatTime, HurdlesSpawner.HurdlesSpawnerInitialTime, HurdlesSpawner.HurdlesSpawnerRepeatTime });
        Play.Do("wait 18");
        // In coin, pickup, hurdle order, the splines run at 8, 9 and 10 after the release.
        Assert.Equal(new[] { 8f, 9f, 10f }, new[] { Hunt.HuntingRaceCoinSpline[0].speed, Hunt.HuntingRacePickupSpline[0].speed, Hunt.HuntingRaceHurdlesSpline[0].speed });
        Play.Do("wait 5.1");
        average = Enumerable.Range(1, 4).Average(lane => AI(lane).agent.speed);
        Assert.Equal(average, Rabbit.GetComponent<RabbitScript>().rabbitSpline.speed, 3);
    }

    [Fact]
    public void AutoAttackBitesNearTheRabbitAndTheAttackButtonLungesForASecond()
    {
        StartHunt(2, 1);
        // Sprinting from 23 s, as the run begins, brings the player's dog to the rabbit.
        Play.Do("wait 23", "RunFastPointerDown");
        Assert.DoesNotContain("autoattackbtn", Play.Screen);
        CapsuleCollider jaws = Player.attackColliderSimpleDog[0];
        // With AutoAttack on, no command presses attack: the dog switches its jaws collider on by
        // itself, and only within 1.5 units of the rabbit. Up to 30 s of frames are allowed.
        Play.Until(() => jaws.enabled, 30);
        Assert.True(Player.RabbitDistance <= 1.5f);

        StartHunt(2, 0);
        Play.Do("wait 23.5");
        Assert.Contains("autoattackbtn", Play.Screen);
        jaws = Player.attackColliderSimpleDog[0];
        // One attack lunges: the jaws turn on, attackjump is set and moveSpeed goes from 6 to 6 ×
        // 1.25 = 7.5 for half a second, while the jaws stay on for the whole second.
        Play.Do("attack");
        Assert.True(jaws.enabled);
        Assert.Equal(6f * 1.25f, SRGGameController.moveSpeed);
        Assert.True(Player.SimpleDogAnim[0].GetBool("attackjump"));
        Play.Do("wait 0.5");
        Assert.Equal(6f, SRGGameController.moveSpeed);
        Assert.True(jaws.enabled);
        Play.Do("wait 0.5");
        Assert.False(jaws.enabled);
        // The gamepad's B button starts the same attack.
        Play.Do("press B_Button");
        Assert.True(jaws.enabled);

        // AutoAttackToggle 1 turns auto attack on, hides the button and saves 1; AutoAttackToggle
        // 2 undoes all three.
        Assert.DoesNotContain("autoattackbtn", Play.Do("AutoAttackToggle 1", "show"));
        Assert.Equal(1, PlayerPrefs.GetInt("AutoAttack"));
        Assert.Contains("autoattackbtn", Play.Do("AutoAttackToggle 2", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("AutoAttack"));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(2, true)]
    [InlineData(0, false)]
    [InlineData(2, false)]
    public void TheHuntIsWonByThePlayersCatchAndLostByAnAIDogs(int bet, bool playerCatches)
    {
        // Four cases: quick or stake button 2 (a stake of 100, as the payout formula shows), with
        // the player or an AI dog catching; 300 coins cover the stake.
        StartHunt(2, 1, bet, 300);
        // Sprinting gets the player to the rabbit first; walking leaves the catch to the AI dogs.
        Play.Do("wait 23", playerCatches ? "RunFastPointerDown" : "RunSlowPointerDown");
        GameObject rabbit = Rabbit;
        // The reference is kept rather than found again: Unity's == makes a destroyed object equal
        // null, so this waits up to 70 s for the rabbit's destruction.
        Play.Until(() => rabbit == null, 70);
        if (!playerCatches)
        {
            // The AI dogs catch the rabbit at the end of its spline, after the booster has filled.
            Assert.Equal(1f, Hunt.Booster.value);
        }
        Assert.Contains("BunnyHuntedPopup", Play.Screen);
        // The two flags record who caught it, and the dead rabbit shows only on the catcher, the
        // player's dog or one of the AI dogs.
        Assert.Equal(playerCatches ? 1 : 0, PlayerPrefs.GetInt("RabbitHuntPlayerDog"));
        Assert.Equal(playerCatches ? 0 : 1, PlayerPrefs.GetInt("RabbitHuntAIDog"));
        Assert.Equal(playerCatches, Player.deadRabbit[0].activeSelf);
        Assert.Equal(!playerCatches, Enumerable.Range(1, 4).Any(lane => AI(lane).deadRabbit.activeSelf));
        int coins = Hunt.coins;
        // Worked payouts from 300: a player catch pays 50 quick or 5 × 100 = 500 on a bet, so 350
        // or 800 plus coins; an AI catch pays only the coins, less the 100 stake on a bet, so 300
        // or 200 plus coins.
        int expected = playerCatches ? 300 + (bet == 0 ? 50 : 5 * 100) + coins : 300 + coins - (bet == 0 ? 0 : 100);
        Assert.Equal(expected, PlayerPrefs.GetInt("TotalCoins"));
        // The popup lasts about two seconds, and the result panel appears about a second after it
        // has gone.
        Assert.Contains("BunnyHuntedPopup", Play.Do("wait 1.9", "show"));
        Assert.DoesNotContain("BunnyHuntedPopup", Play.Do("wait 0.2", "show"));
        Assert.Null(ShownPanel);
        Play.Do("wait 1");
        Assert.Equal((bet == 0 ? "Quick" : "Bet") + (playerCatches ? "Win" : "Loss") + "Panel", ShownPanel);
    }

    /// <summary>
    /// paid is what the result adds to the 300 start: 100 for catching and finishing first, 500 on
    /// a bet; 50, or 200 on a bet, for only one of the two; 0 for neither, or the 100 stake lost on
    /// a bet.
    /// </summary>
    [Theory]
    [InlineData(0, true, true, "WinPanel", 100)]
    [InlineData(2, true, true, "WinPanel", 500)]
    [InlineData(0, false, true, "WellPlayedPanel RaceCompleted", 50)]
    [InlineData(2, false, true, "WellPlayedPanel RaceCompleted", 200)]
    [InlineData(0, true, false, "WellPlayedPanel BunnyHunted", 50)]
    [InlineData(2, true, false, "WellPlayedPanel BunnyHunted", 200)]
    [InlineData(0, false, false, "LossPanel", 0)]
    [InlineData(2, false, false, "LossPanel", -100)]
    public void TheHuntingRaceIsDecidedAtTheFinishAndPaysForTheBunny(int bet, bool playerCatches, bool playerFirst, string panels, int paid)
    {
        // AutoAttack is on only when the player is meant to catch, so the catch needs no attack
        // command.
        StartHunt(3, playerCatches ? 1 : 0, bet, 300);
        // A sprint serves both catching and finishing first; walking from the start serves
        // neither.
        Play.Do("wait 23", playerCatches || playerFirst ? "RunFastPointerDown" : "RunSlowPointerDown");
        if (playerCatches)
        {
            // A catch removes the rabbit within 20 s and shows the popup, while the race goes on
            // with no result panel yet.
            Play.Until(() => Rabbit == null, 20);
            Assert.Equal(1, PlayerPrefs.GetInt("RabbitHuntPlayerDog"));
            Assert.Null(ShownPanel);
            Assert.Contains("BunnyHuntedPopup", Play.Screen);
            if (!playerFirst)
            {
                // To lose the race after the catch, the player stops sprinting and walks for the
                // rest of it.
                Play.Do("RunFastPointerUp", "RunSlowPointerDown");
            }
        }
        Play.Until(() => ShownPanel != null, 70);
        Assert.Equal(playerFirst, Player.win);
        // Coins picked up on the way are added on top of the 300 start and paid.
        Assert.Equal(300 + paid + Hunt.coins, PlayerPrefs.GetInt("TotalCoins"));
        string prefix = bet == 0 ? "Quick" : "Bet";
        // Some cases expect two panels at once, for example QuickWellPlayedPanel with
        // QuickRaceCompleted, and each must be active.
        foreach (string panel in panels.Split(' '))
        {
            Assert.NotNull(GameObject.Find(prefix + panel));
        }
    }

    [Fact]
    public void TheHuntMenusPauseQuitAndRestartTheSameScene()
    {
        StartHunt(2, 0);
        Play.Do("wait 24");
        // Pausing stops time, hides the play buttons, blurs the main camera and stops the music.
        string screen = Play.Do("pause", "wait 0.2", "show");
        Assert.Contains("pausepanel", screen);
        Assert.DoesNotContain("attackButton", screen);
        Assert.DoesNotContain("walkButton", screen);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Hunt.MainCamera.GetComponent<Blur>().enabled);
        Assert.False(Hunt.BGmusic.GetComponent<AudioSource>().isPlaying);
        // In the settings opened from pause, bgmusic off saves Music 0 and fantastic saves
        // GameQuality 4.
        screen = Play.Do("setting", "wait 0.2", "toggle bgmusic", "toggle fantastic", "show");
        Assert.Contains("settingpanel", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal(4, PlayerPrefs.GetInt("GameQuality"));
        // resume 2 goes back from settings to the pause panel, and answering no to the quit
        // question also returns there, time still stopped.
        Assert.Contains("pausepanel", Play.Do("resume 2", "wait 0.2", "show"));
        Assert.Contains("pausepanel", Play.Do("quitgame", "wait 0.2", "no", "wait 0.2", "show"));
        Assert.Equal(0f, Time.timeScale);
        // resume 1 leaves the pause and restarts time and music.
        screen = Play.Do("resume 1", "wait 0.2", "show");
        Assert.DoesNotContain("pausepanel", screen);
        Assert.Contains("attackButton", screen);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Hunt.BGmusic.GetComponent<AudioSource>().isPlaying);

        // Asking to quit during play stops time too; no brings the buttons back and time to 1.
        Play.Do("quitgame", "wait 0.2");
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("attackButton", Play.Screen);
        Assert.Contains("attackButton", Play.Do("no", "wait 0.2", "show"));
        Assert.Equal(1f, Time.timeScale);

        // Restart reloads the same scene, index 3, with the dog back at z 0.
        Play.Do("restart", "wait 0.1");
        Assert.Contains("Scene 3 GameplayHunting", Play.Screen);
        Assert.Equal(0f, Player.dogs[0].transform.position.z);
        Assert.Contains("Scene 0 MainMenu", Play.Do("mainmenu", "show"));
        // The hunting race restarts into its own scene, index 4, and Upgrade leaves for scene 1.
        Play.Game(3);
        Assert.Contains("Scene 4 GameplayHuntingRace", Play.Do("wait 1", "restart", "show"));
        Assert.Contains("Scene 1 Upgrade", Play.Do("wait 1", "Upgrade", "show"));
    }
}
