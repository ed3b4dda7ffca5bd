/*
 * Runs the racing scene, module 1 at scene index 2, from the menu and checks its timeline, the
 * player's and the AI dogs' movement, pickups, hurdles, spawners, the booster, results and menus.
 * StartRace wipes PlayerPrefs, saves the dog speed the race uses as its base moveSpeed (6 by
 * default, 9.5 in the faster cases) and loads the race. Drop places a copy of one of the scene's
 * own item prefabs just ahead of a dog, so a pickup or hurdle is met without waiting for the
 * spawners. The dogs are running by about 18 s after load, so most cases first wait 19 s, and
 * every wait adds to the time since load.
 */
using System.Linq;
using SpeederRunGame;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class RacingTests
{
    /// <summary>
    /// Null unless the racing scene is loaded, since Play.Ui casts with "as".
    /// </summary>
    static RacingGameplayController Race => Play.Ui<RacingGameplayController>();
    static PlayerDogController Player => Race.playerController[0];
    static AIDogsRunning AI(int lane) => GameObject.Find("AI" + lane).GetComponent<AIDogsRunning>();
    /// <summary>
    /// Position of the player's first dog; z grows along the track.
    /// </summary>
    static Vector3 PlayerAt => Player.dogs[0].transform.position;

    /// <summary>A first start, the saved dog speed, then a quick race (or a bet race with stake button bet) from the menu.</summary>
    static void StartRace(float speed = 6f, int bet = 0, int seed = 1)
    {
        Play.Start(seed);
        // Set after Play.Start, whose wipe and first start would replace it; it becomes the base
        // moveSpeed.
        PlayerPrefs.SetFloat("CurrentDogSpeed", speed);
        Play.Game(1, bet);
    }

    /// <summary>Drops one of the scene's own items (coin, smallbone, bigbone, cycle or hurdle) just ahead of a dog.</summary>
    static GameObject Drop(string item, Vector3 dogAt)
    {
        // Hurdles come from the hurdle spawner; any other name is searched in the coin spawner's
        // items and then the pickup spawner's, and First throws if none matches.
        GameObject prefab = item == "hurdle" ? GameObject.Find("HurdleSpawner").GetComponent<HurdlesSpawner>().hurdle
            : GameObject.Find("CoinSpawner").GetComponent<ActiveSpawner>().items.Concat(GameObject.Find("PickupSpawner").GetComponent<ActiveSpawner>().items).First(i => i.name == item);
        // 1.2 units ahead along z, the running direction, so a running dog reaches it within a
        // fraction of a second.
        return Object.Instantiate(prefab, dogAt + new Vector3(0, 0, 1.2f), Quaternion.identity);
    }

    [Fact]
    public void TheRaceStartsOnItsTimeline()
    {
        StartRace();
        Play.Do("wait 0.1");
        // The finish is Finish5, with no Finish8; the AI dogs' static win point and the player's
        // are the same Transform.
        Assert.NotNull(GameObject.Find("Finish5"));
        Assert.Null(GameObject.Find("Finish8"));
        Assert.Same(GameObject.Find("Finish5").transform, AIDogsRunning.Winpoints);
        Assert.Same(AIDogsRunning.Winpoints, Player.Winpoints);
        // Race times: coins and pickups from 21 s every 8 s, hurdles from 20 s every 7 s.
        Assert.Equal(new[] { 21f, 8f, 21f, 8f, 20f, 7f }, new[] { ActiveSpawner.CoinSpawner_initialTime, ActiveSpawner.CoinSpawner_RepeatTime,
            ActiveSpawner.PickupSpawner_initialTime, ActiveSpawner.PickupSpawner_RepeatTime, HurdlesSpawner.HurdlesSpawnerInitialTime, HurdlesSpawner.HurdlesSpawnerRepeatTime });
        Assert.NotNull(GameObject.FindGameObjectWithTag("DogsDemo"));
        Assert.Null(GameObject.FindGameObjectWithTag("MainCamera"));
        // The controls appear between 7.8 and 8.0 s and the main camera by 9 s, when the coin
        // spline is still parked at 0.001; by 13 s the coin, pickup and hurdle splines run at 8, 9
        // and 10.
        Assert.DoesNotContain("controls", Play.Do("wait 7.8", "show"));
        Assert.Contains("controls", Play.Do("wait 0.2", "show"));
        Play.Do("wait 1");
        Assert.NotNull(GameObject.FindGameObjectWithTag("MainCamera"));
        Assert.Null(GameObject.FindGameObjectWithTag("DogsDemo"));
        Assert.Equal(0.001f, Race.CoinSpline[0].speed);
        Play.Do("wait 4");
        Assert.Equal(new[] { 8f, 9f, 10f }, new[] { Race.CoinSpline[0].speed, Race.PickupSpline[0].speed, Race.HurdlesSpline[0].speed });

        // 13.5 s: the countdown, then four beeps; the rabbit runs from 17 s, the door opens at 17.5 s.
        int beeps = 0;
        bool beeping = false;
        Vector3 rabbitAt = GameObject.Find("Rabbit").transform.position;
        // Steps frame by frame for 300 frames, counting a beep each time a CountDownSound clone
        // appears after a frame without one, so a sound lasting several frames counts once.
        for (int frame = 0; frame < 5 * 60; frame++)
        {
            Play.Do("wait " + Engine.FrameTime);
            bool now = GameObject.Find("CountDownSound(Clone)") != null;
            beeps += now && !beeping ? 1 : 0;
            beeping = now;
            // Half a second in, the countdown shows; three and a half seconds in, before the
            // rabbit leaves, nothing has moved yet.
            if (frame == 30)
            {
                Assert.Contains("CountDown", Play.Screen);
            }
            if (frame == 3 * 60 + 30)
            {
                Assert.Equal(rabbitAt, GameObject.Find("Rabbit").transform.position);
                Assert.Equal(0f, PlayerAt.z);
            }
        }
        Assert.Equal(4, beeps);
        float average = Enumerable.Range(1, 4).Average(lane => AI(lane).agent.speed);
        // The rabbit's target speed is the mean of the four AI agents' speeds, to three decimals.
        Assert.Equal(average, GameObject.Find("Rabbit").GetComponent<RabbitScript>().targetSpeed, 3);
        Assert.True(GameObject.Find("Rabbit").transform.position.z > rabbitAt.z);
        Assert.True(PlayerAt.z > 0f);
        Assert.True(AI(1).transform.position.z > 0f);
        Assert.Matches("Timer: \"00:00\\.[0-9]{2}\"", Play.Screen);
        string screen = Play.Do("wait 0.6", "show");
        Assert.DoesNotContain("CountDown", screen);
        // After 0.6 s more the countdown is gone and the timer reads 0.68 s; the race cabin is
        // still there and is gone 11.5 s later.
        Assert.Contains("Timer: \"00:00.68\"", screen);
        Assert.NotNull(GameObject.FindGameObjectWithTag("RaceCabin"));
        Play.Do("wait 11.5");
        Assert.Null(GameObject.FindGameObjectWithTag("RaceCabin"));
    }

    [Fact]
    public void ThePlayersDogRunsFastSlowJumpsAndShowsItsProgress()
    {
        StartRace();
        Play.Do("wait 19");
        // Right after the start moveSpeed is the saved 6.
        Assert.Equal(6f, SRGGameController.moveSpeed);
        Play.Do("RunFastPointerDown", "wait 0.5");
        // Sprinting raises the speed gradually: half a second in it is only between 6.6 and 7.1.
        Assert.InRange(SRGGameController.moveSpeed, 6.6f, 7.1f);
        Play.Do("RunFastPointerUp", "RunSlowPointerDown", "wait 0.2");
        // Walking is 3 with the walk animation, and letting go returns to 6.
        Assert.Equal(3f, SRGGameController.moveSpeed);
        Assert.True(Player.SimpleDogAnim[0].GetBool("walk"));
        Play.Do("RunSlowPointerUp", "wait 0.2");
        Assert.Equal(6f, SRGGameController.moveSpeed);

        Play.Do("jump");
        // A jump sets the shared static flag and jumphigh for less than 0.6 s; the gamepad's A
        // button jumps as well.
        Assert.True(touchcontrolScript.jump);
        Assert.True(Player.SimpleDogAnim[0].GetBool("jumphigh"));
        Play.Do("wait 0.6");
        Assert.False(touchcontrolScript.jump);
        Assert.False(Player.SimpleDogAnim[0].GetBool("jumphigh"));
        Play.Do("press A_Button");
        Assert.True(Player.SimpleDogAnim[0].GetBool("jumphigh"));

        // The meter: a fifth a checkpoint at speed 6, and the part of the way to the next one.
        Play.Until(() => Player.currentpoint == 2, 30);
        Play.Do("wait 2");
        Slider meter = Player.distanceMeter;
        // Two seconds after the second checkpoint the meter reads between 0.4 and 0.6, and it
        // keeps rising.
        Assert.InRange(meter.value, 0.4f, 0.6f);
        float before = meter.value;
        string screen = Play.Do("wait 1", "show");
        // The screen prints the slider under its name with two decimals.
        Assert.Contains("distanceMeter " + meter.value.ToString("0.00"), screen);
        Assert.True(meter.value > before);
    }

    [Fact]
    public void TheBoosterFillsInThirtySecondsBoostsForEightAndRefillsFiveSecondsAfter()
    {
        StartRace();
        // At 47.8 s the booster is not yet full: the button is disabled and BoostNow does nothing.
        Play.Do("wait 47.8");
        Assert.Contains("boostBtn (disabled)", Play.Screen);
        Play.Do("BoostNow");
        Assert.False(Player.speedbooster);
        Play.Do("wait 0.4");
        // By 48.2 s, about 30 s after the run began, it is full and the button works.
        Assert.Equal(1f, Race.Booster.value);
        Assert.DoesNotContain("boostBtn (disabled)", Play.Screen);
        Play.Do("BoostNow", "wait 0.1");
        // A boost runs at 6 × 1.33 = 7.98, compared to three decimals, and shows the slow button
        // and a popup, with no result panel yet.
        Assert.Equal(6f * 1.33f, SRGGameController.moveSpeed, 3);
        string screen = Play.Screen;
        Assert.Contains("BosterSlow", screen);
        Assert.Contains("BoostPopup", screen);
        Assert.Null(ShownPanel);
        Play.Do("wait 0.8");
        Assert.Equal(6f * 1.33f, SRGGameController.moveSpeed, 3);
        Play.Do("wait 3.2");
        // The bar drains over the 8 s boost: about half after 4.1 s, empty by 8.1 s.
        Assert.InRange(Race.Booster.value, 0.45f, 0.55f);
        Play.Do("wait 4");
        Assert.Equal(0f, Race.Booster.value);
        Play.Do("wait 4.8");
        // It stays empty for about five seconds after the boost and only then starts refilling;
        // the race is then run to its result.
        Assert.Equal(0f, Race.Booster.value);
        Play.Do("wait 0.5");
        Assert.True(Race.Booster.value > 0f);
        Play.Until(() => ShownPanel != null, 60);
    }

    [Fact]
    public void TheAIDogsRunAtTheDogSpeedJumpAtTheIndicatorsAndTakeBoostersAndCycles()
    {
        // With a saved speed of 9.5 every AI agent runs at about 9.5 too; the player walks from 19
        // s.
        StartRace(9.5f);
        Play.Do("wait 19", "RunSlowPointerDown");
        ActiveAIDogs active = GameObject.Find("ActiveAIDogs").GetComponent<ActiveAIDogs>();
        GameObject[][] lanes = { active.AIDog1, active.AIDog2, active.AIDog3, active.AIDog4 };
        int[] picked = { ActiveAIDogs.index1, ActiveAIDogs.index2, ActiveAIDogs.index3, ActiveAIDogs.index4 };
        for (int lane = 1; lane <= 4; lane++)
        {
            // Each lane has exactly one active dog, the one chosen by that lane's static index.
            Assert.Single(lanes[lane - 1], dog => dog.activeSelf);
            Assert.Same(lanes[lane - 1][picked[lane - 1]], AI(lane).gameObject);
            Assert.InRange(AI(lane).agent.speed, 9.4f, 9.6f);
        }
        Play.Do("wait 5");
        // Each AI dog has its own meter, and five seconds in each reads between 0.05 and 0.3.
        Assert.Equal(4, Enumerable.Range(1, 4).Select(lane => AI(lane).distanceMeter).Distinct().Count());
        Assert.All(Enumerable.Range(1, 4), lane => Assert.InRange(AI(lane).distanceMeter.value, 0.05f, 0.3f));

        // Past the still indicator over all lanes, every AI dog jumps.
        bool[] jumped = new bool[5];
        // Each frame records whether a dog's jumphigh has been set, until every AI dog is past z
        // 101, just beyond the jump point at z 100.
        Play.Until(() =>
        {
            for (int lane = 1; lane <= 4; lane++)
            {
                jumped[lane] |= AI(lane).SimpleAIDogAnim.GetBool("jumphigh");
            }
            return Enumerable.Range(1, 4).All(lane => AI(lane).transform.position.z > 101);
        }, 20);
        Assert.All(Enumerable.Range(1, 4), lane => Assert.True(jumped[lane]));

        AIDogsRunning dog = AI(3);
        // tempSpeed holds the dog's normal speed, which a pickup multiplies and later restores.
        float speed = dog.tempSpeed;
        Drop("smallbone", dog.transform.position);
        Play.Do("wait 0.1");
        // A small bone gives 1.25 times for about ten seconds, during which the dog's meter stands
        // still; both recover by 10.2 s.
        Assert.Equal(speed * 1.25f, dog.agent.speed, 3);
        float meter = dog.distanceMeter.value;
        Play.Do("wait 9.8");
        Assert.Equal(meter, dog.distanceMeter.value);
        Play.Do("wait 0.3");
        Assert.NotEqual(meter, dog.distanceMeter.value);
        Assert.Equal(speed, dog.agent.speed);

        dog = AI(4);
        speed = dog.tempSpeed;
        Drop("cycle", dog.transform.position);
        Play.Do("wait 0.1");
        // A cycle gives 1.5 times and swaps the dog for its cycle model for about ten seconds.
        Assert.Equal(speed * 1.5f, dog.agent.speed, 3);
        Assert.True(dog.CycleAIDog.activeSelf);
        Assert.False(dog.SimpleAIDog.activeSelf);
        Play.Do("wait 10");
        Assert.False(dog.CycleAIDog.activeSelf);
        Assert.True(dog.SimpleAIDog.activeSelf);
        Assert.Equal(speed, dog.agent.speed);
    }

    [Fact]
    public void ThePlayersItemsPayCoinsScoreAndPointsAndTheCycleRunsEightSeconds()
    {
        StartRace(9.5f);
        Play.Do("wait 19");
        GameObject coin = Drop("coin", PlayerAt);
        Play.Do("wait 0.2");
        // A coin is destroyed on pickup, which Unity's == reports as null, and counts 1 coin and 5
        // score; the coin label updates a moment later.
        Assert.Equal(1, Race.coins);
        Assert.True(coin == null);
        Assert.Contains("LevelCoins: \"1\"", Play.Do("wait 0.1", "show"));
        Assert.Equal(5, RacingGameplayController.score);
        Drop("smallbone", PlayerAt);
        Play.Do("wait 0.6");
        // A small bone adds 20 score to reach 25; a big bone adds 150 pickup points and no score.
        Assert.Equal(25, RacingGameplayController.score);
        Drop("bigbone", PlayerAt);
        Play.Do("wait 0.2");
        Assert.Equal(150, Race.PickupPoints);
        Assert.Equal(25, RacingGameplayController.score);

        Drop("cycle", PlayerAt);
        Play.Do("wait 0.2");
        string screen = Play.Do("wait 0.6", "show");
        Assert.False(Player.SimpleDogs[0].activeSelf);
        Assert.True(Player.CycleDogs[0].activeSelf);
        // The cycle runs at 9.5 × 1.5 = 14.25, adds 30 score to reach 55, and shows CycleSlow and
        // a combo popup.
        Assert.Equal(9.5f * 1.5f, SRGGameController.moveSpeed, 3);
        Assert.Contains("CycleSlow", screen);
        Assert.Contains("ComboPopup", screen);
        // pickupStatus follows the share of the 8 s ride left: 0.9x at 0.8 s in, 0.4x at 4.4 s,
        // and gone once the ride ends.
        Assert.Matches("pickupStatus 0\\.9[0-9]", screen);
        Assert.Equal(55, RacingGameplayController.score);
        Assert.Matches("pickupStatus 0\\.4[0-9]", Play.Do("wait 3.6", "show"));
        Play.Do("wait 3.8");
        Assert.True(Player.SimpleDogs[0].activeSelf);
        Assert.False(Player.CycleDogs[0].activeSelf);
        Assert.False(Player.cycleDog);
        Assert.DoesNotContain("pickupStatus", Play.Screen);
    }

    [Fact]
    public void AHurdleHalvesADogThatDoesNotJumpForASecondAndAHalf()
    {
        StartRace(9.5f);
        Play.Do("wait 19");
        GameObject hurdle = Drop("hurdle", PlayerAt);
        Play.Do("wait 0.2");
        // A hurdle met without a jump halves the speed to 4.75 for between 1.4 and 1.6 s, and the
        // hurdle stays in place.
        Assert.Equal(9.5f / 2, SRGGameController.moveSpeed);
        Play.Do("wait 1.2");
        Assert.Equal(9.5f / 2, SRGGameController.moveSpeed);
        Play.Do("wait 0.2");
        Assert.Equal(9.5f, SRGGameController.moveSpeed);
        Assert.True(hurdle != null);

        // An AI dog well ahead of the player, who walks meanwhile.
        Play.Do("RunSlowPointerDown", "wait 2");
        AIDogsRunning dog = AI(2);
        Drop("hurdle", dog.transform.position);
        Play.Do("wait 0.2");
        // An AI dog is halved the same way from its tempSpeed and recovers within 1.6 s.
        Assert.Equal(dog.tempSpeed / 2, dog.agent.speed, 3);
        Play.Do("wait 1.4");
        Assert.Equal(dog.tempSpeed, dog.agent.speed, 3);

        // Jumping just before a hurdle keeps the full speed.
        Play.Do("RunSlowPointerUp", "jump");
        Drop("hurdle", PlayerAt);
        Play.Do("wait 0.3");
        Assert.Equal(9.5f, SRGGameController.moveSpeed);
    }

    [Fact]
    public void AtSpawnerDestroyThePickupSpawnersGoAndTheHurdleSpawnerStops()
    {
        StartRace(9.5f);
        HurdlesSpawner hurdles = GameObject.Find("HurdleSpawner").GetComponent<HurdlesSpawner>();
        // Allows up to 130 s for the coin spawner to be removed; the pickup spawner is gone at the
        // same point.
        Play.Until(() => GameObject.Find("CoinSpawner") == null, 130);
        Assert.Null(GameObject.Find("PickupSpawner"));
        // The hurdle spawner remains but stops spawning and moving, its spline speed 0, near z
        // 980.
        Assert.False(hurdles.spawn);
        Assert.Equal(0f, hurdles.GetComponent<splineMove>().speed);
        float z = hurdles.transform.position.z;
        Assert.InRange(z, 979f, 981f);
        Play.Do("wait 1");
        Assert.Equal(z, hurdles.transform.position.z);
    }

    /// <summary>
    /// Only the race's panels; GameObject.Find sees active objects only, so this is null until a
    /// result is on screen.
    /// </summary>
    static string ShownPanel => new[] { "QuickRaceWinPanel", "BetRaceWinPanel", "QuickRaceLossPanel", "BetRaceLossPanel" }.FirstOrDefault(p => GameObject.Find(p) != null);

    /// <summary>Runs the race to its result panel, the player running fast or walking from the start.</summary>
    static string RunToResult(bool fast)
    {
        // Sprinting from 18 s wins and walking loses, with the result due within 90 s.
        Play.Do("wait 18", fast ? "RunFastPointerDown" : "RunSlowPointerDown");
        Play.Until(() => ShownPanel != null, 90);
        return ShownPanel;
    }

    [Fact]
    public void AWinPaysTheRewardAndAWonBetRaceFiveTimesAStakeEarnedInAnEarlierRace()
    {
        StartRace();
        Assert.Equal("QuickRaceWinPanel", RunToResult(true));
        int coins = Race.coins;
        // Starting from 0 coins, a quick win pays 50 plus the coins picked up, and every AI agent
        // stops.
        Assert.Equal(50 + coins, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(PlayerPrefs.GetInt("TotalScore") > 0);
        Assert.True(Player.win);
        Assert.All(Enumerable.Range(1, 4), lane => Assert.Equal(0f, AI(lane).agent.speed));
        Play.Do("wait 2.1");
        // Two seconds later the total is still counting up, and the player's dog walks at 2.
        int counted = int.Parse(Race.QuickWinTotalCoins.text);
        Assert.InRange(counted, 0, 50 + coins - 1);
        Assert.Equal(2f, SRGGameController.moveSpeed);
        Assert.True(Player.SimpleDogAnim[0].GetBool("walk"));
        string screen = Play.Do("wait 3", "show");
        // By five seconds the labels show 50 points, the coins and the full totals.
        Assert.Contains("QuickWinPoints: \"50\"", screen);
        Assert.Contains("QuickWinCoins: \"" + coins + "\"", screen);
        Assert.Contains("QuickWinTotalCoins: \"" + (50 + coins) + "\"", screen);
        Assert.Contains("QuickWinTotalScore: \"" + PlayerPrefs.GetInt("TotalScore") + "\"", screen);
        Assert.Equal(1f, Time.timeScale);
        Play.Do("wait 10");
        // Time keeps running after the result and has stopped by about 15 s after it.
        Assert.Equal(0f, Time.timeScale);

        int total = PlayerPrefs.GetInt("TotalCoins");
        Play.Do("mainmenu");
        // The 50 won pay for stake button 1, a stake of 50.
        Play.Game(1, 1);
        Assert.Equal(50, PlayerPrefs.GetInt("RaceBet"));
        Assert.Equal("BetRaceWinPanel", RunToResult(true));
        // A won bet race pays five times the stake, 250, plus the coins.
        Assert.Equal(total + 5 * 50 + Race.coins, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Contains("BetWinPoints: \"250\"", Play.Do("wait 7", "show"));
    }

    [Fact]
    public void ALossPaysTheCoinsLessTheStakeAndNeverBelowNothing()
    {
        StartRace();
        Assert.Equal("QuickRaceLossPanel", RunToResult(false));
        // A quick loss adds only the coins picked up; the player's dog is hidden and its
        // controller disabled.
        Assert.Equal(Race.coins, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(Player.dogs[0].activeSelf);
        Assert.False(Player.srgcontroller.enabled);
        Play.Do("wait 0.8");
        float[] speeds = Enumerable.Range(1, 4).Select(lane => AI(lane).agent.speed).OrderBy(v => v).ToArray();
        // Three AI dogs stop and the winner walks at about 2.
        Assert.Equal(new[] { 0f, 0f, 0f }, speeds.Take(3));
        Assert.InRange(speeds[3], 1.9f, 2f);

        PlayerPrefs.SetInt("TotalCoins", 70);
        Play.Do("mainmenu");
        Play.Game(1, 1);
        Assert.Equal("BetRaceLossPanel", RunToResult(false));
        // With 70 coins a lost bet race leaves 70 + coins − 50.
        Assert.Equal(70 + Race.coins - 50, PlayerPrefs.GetInt("TotalCoins"));

        PlayerPrefs.SetInt("TotalCoins", 50);
        Play.Do("mainmenu");
        Play.Game(1, 1);
        // The total is emptied after the stake is chosen; the loss then leaves 0, not a negative
        // count.
        PlayerPrefs.SetInt("TotalCoins", 0);
        Assert.Equal("BetRaceLossPanel", RunToResult(false));
        Play.Do("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
    }

    /// <summary>
    /// Both read the race's own camera and music object.
    /// </summary>
    static bool Blurred => Race.MainCamera.GetComponent<Blur>().enabled;
    static bool Music => Race.BGmusic.GetComponent<AudioSource>().isPlaying;

    [Fact]
    public void PauseSettingsAndQuitStopTimeAndReturnWhereTheyCameFrom()
    {
        StartRace();
        // Escape in the race opens the quit panel and stops time; no returns to play.
        Play.Do("wait 19", "key Escape", "wait 0.2");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("quitpanel", Play.Screen);
        string screen = Play.Do("no", "wait 0.2", "show");
        Assert.DoesNotContain("quitpanel", screen);
        Assert.Contains("walkButton", screen);
        Assert.Equal(1f, Time.timeScale);

        screen = Play.Do("pause", "wait 0.2", "show");
        Assert.Contains("pausepanel", screen);
        Assert.DoesNotContain("walkButton", screen);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Blurred);
        Assert.False(Music);
        screen = Play.Do("setting", "wait 0.2", "show");
        Assert.Contains("settingpanel", screen);
        Assert.DoesNotContain("pausepanel", screen);
        // Settings reached from pause save at once; good is GameQuality 3, and the panel shows
        // sound off.
        Play.Do("toggle gamesound", "toggle AutoAttack", "toggle good", "ChangeController 2", "slide senstivity 0.7", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("AutoAttack"));
        Assert.Equal(3, PlayerPrefs.GetInt("GameQuality"));
        Assert.Equal("Touch", PlayerPrefs.GetString("Controller"));
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Senstivity"), 3);
        Assert.Contains("gamesound [off]", Play.Screen);
        // resume 2 returns to pause, and no from a quit asked there returns to pause too, time
        // still 0.
        screen = Play.Do("resume 2", "wait 0.2", "show");
        Assert.DoesNotContain("settingpanel", screen);
        Assert.Contains("pausepanel", screen);
        Assert.Equal(0f, Time.timeScale);

        screen = Play.Do("quitgame", "wait 0.2", "show");
        Assert.Contains("quitpanel", screen);
        Assert.DoesNotContain("pausepanel", screen);
        screen = Play.Do("no", "wait 0.2", "show");
        Assert.Contains("pausepanel", screen);
        Assert.DoesNotContain("quitpanel", screen);
        Assert.Equal(0f, Time.timeScale);

        // resume 1 restores time, music and the unblurred camera; a later quit with yes sets
        // QuitRequested.
        screen = Play.Do("resume 1", "wait 0.2", "show");
        Assert.DoesNotContain("pausepanel", screen);
        Assert.Contains("walkButton", screen);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Blurred);
        Assert.True(Music);
        Play.Do("quitgame", "wait 0.2", "no");
        Assert.Equal(1f, Time.timeScale);
        Play.Do("quitgame", "yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void RestartRunsTheRaceAnewAndTheOtherButtonsLeaveIt()
    {
        StartRace();
        Play.Do("wait 19");
        Drop("coin", PlayerAt);
        Play.Do("wait 0.5");
        Assert.Equal(5, RacingGameplayController.score);
        // Restart from pause reloads scene 2 with the static score, the coins and the dog's
        // position reset and time running.
        Play.Do("pause", "restart", "wait 0.1");
        Assert.Contains("Scene 2 GameplayRacing", Play.Screen);
        Assert.Equal(0, RacingGameplayController.score);
        Assert.Equal(0, Race.coins);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, PlayerAt.z);
        Assert.Contains("Scene 0 MainMenu", Play.Do("mainmenu", "show"));
        Play.Game(1);
        Assert.Contains("Scene 1 Upgrade", Play.Do("wait 1", "Upgrade", "show"));
    }

    [Fact]
    public void TheGamepadShowsFromEightSecondsAndJumpsRunsSlowAndBoosts()
    {
        Play.Start();
        PlayerPrefs.SetString("Controller", "Gamepad");
        PlayerPrefs.SetFloat("CurrentDogSpeed", 9.5f);
        Play.Game(1);
        // The gamepad layout appears between 7.9 and 8.1 s, without the touch walk button.
        Assert.DoesNotContain("GamepadController", Play.Do("wait 7.9", "show"));
        string screen = Play.Do("wait 0.2", "show");
        Assert.Contains("GamepadController", screen);
        Assert.DoesNotContain("RunSlow", screen);

        Play.Do("wait 11", "press A_Button");
        Assert.True(Player.SimpleDogAnim[0].GetBool("jumphigh"));
        Play.Do("wait 0.6", "press X_Button", "wait 0.1");
        // X walks at 3 whatever the dog speed, here 9.5; releasing it clears runslow.
        Assert.Equal(3f, SRGGameController.moveSpeed);
        Play.Do("release X_Button", "wait 0.1");
        Assert.False(Player.runslow);
        Drop("cycle", PlayerAt);
        Play.Do("wait 0.2", "press X_Button", "wait 0.1");
        // On a cycle X slows to half the dog speed, 9.5 / 2 = 4.75.
        Assert.Equal(9.5f / 2, SRGGameController.moveSpeed);
        Play.Do("release X_Button", "wait 0.1");
        Assert.False(Player.cycleSlow);

        // Y boosts once the booster is full, about 48.5 s in; X then sets BoosterSlow, and after X
        // is released and Button1 pressed it is off and the console has printed "Pasued".
        Play.Do("wait 28.2", "press Y_Button");
        Assert.True(Player.speedbooster);
        Play.Do("press X_Button");
        Assert.True(Player.BoosterSlow);
        Play.Do("release X_Button", "press Button1");
        Assert.False(Player.BoosterSlow);
        Assert.Contains("Pasued", Play.Log.ToString());
    }

    [Fact]
    public void TheMoversGoToAndFroAndTheDogSlipsOnARivalsBackAndSlowsAtTheWall()
    {
        StartRace();
        Transform wall = GameObject.Find("Wall").transform;
        Transform indicator = GameObject.Find("JumpIndicator").transform;
        Play.Do("wait 1.9");
        // The wall creeps along z, about a unit in 3.2 s, and the jump indicator sweeps x from −4
        // to 4 and back.
        Assert.InRange(wall.position.z, 76.8f, 77f);
        Assert.Equal(-4f, indicator.position.x);
        Play.Do("wait 3.2");
        Assert.InRange(wall.position.z, 77.8f, 78f);
        Assert.True(indicator.position.x > -4f);
        Play.Until(() => indicator.position.x == 4f, 10);
        Play.Until(() => indicator.position.x < 4f, 1);
        // PerfectJump sits at (0, 0, 100).
        Assert.Equal(new Vector3(0, 0, 100), GameObject.Find("PerfectJump").transform.position);

        // Falling behind, then catching up with the rivals in the next lanes from behind.
        Play.Until(() => Player.runNow, 12);
        // Walking two seconds and then sprinting brings the dog up behind a rival in the next
        // lane.
        Play.Do("RunSlowPointerDown", "wait 2", "RunSlowPointerUp", "RunFastPointerDown");
        Play.Until(() => Player.HittedDog, 15);
        // Running into a rival's back slips the dog: 1.5 for about a second with the sprint
        // cancelled, then 6 again.
        Assert.Equal(1.5f, SRGGameController.moveSpeed);
        Assert.True(Player.SimpleDogAnim[0].GetBool("slip"));
        Assert.False(Player.runfast);
        Play.Do("wait 0.9");
        Assert.Equal(1.5f, SRGGameController.moveSpeed);
        Play.Do("wait 0.2");
        Assert.False(Player.SimpleDogAnim[0].GetBool("slip"));
        Assert.Equal(6f, SRGGameController.moveSpeed);

        Play.Until(() => Player.hittedToWall, 20);
        Play.Do("wait 0.1");
        // Hitting the wall slows the dog to 3 until hittedToWall clears.
        Assert.Equal(3f, SRGGameController.moveSpeed);
        Play.Until(() => !Player.hittedToWall, 5);
        Play.Do("wait 0.1");
        Assert.Equal(6f, SRGGameController.moveSpeed);
    }

    [Fact]
    public void TheSpawnersDropTheirItemsAtTheInitialTimeThenEveryRepeatTime()
    {
        StartRace();
        Transform coins = GameObject.Find("CoinSpawner").transform;
        string[] pickups = { "smallbone(Clone)", "bigbone(Clone)", "cycle(Clone)" };
        Play.Do("wait 19.9");
        // The first hurdle appears between 19.9 and 20.1 s, within a unit of its spawner.
        Assert.Null(GameObject.Find("hurdle(Clone)"));
        Play.Do("wait 0.2");
        Assert.InRange(Vector3.Distance(GameObject.Find("HurdleSpawner").transform.position, GameObject.Find("hurdle(Clone)").transform.position), 0f, 1f);
        Play.Do("wait 0.8");
        Assert.Null(GameObject.Find("coin(Clone)"));
        Assert.All(pickups, p => Assert.Null(GameObject.Find(p)));
        // Coins and pickups start between 20.9 and 21.1 s, with exactly one of the three pickup
        // kinds.
        Play.Do("wait 0.2");
        GameObject coin = GameObject.Find("coin(Clone)");
        Assert.InRange(Vector3.Distance(coins.position, coin.transform.position), 0f, 1f);
        Assert.Single(pickups, p => GameObject.Find(p) != null);
        // Renamed so the later Find calls match only a newly spawned coin.
        coin.name = "first coin";
        // The next coin comes 8 s later: none at 28.9 s, one by 29.2 s.
        Play.Do("wait 7.8");
        Assert.Null(GameObject.Find("coin(Clone)"));
        Play.Do("wait 0.3");
        Assert.NotNull(GameObject.Find("coin(Clone)"));
    }
}
