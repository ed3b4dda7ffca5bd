/*
 * Runs one round of the dog hunting game in either the GameplayHunting or the GameplayHuntingRace
 * scene: it picks a random route, stages the opening camera and countdown sequence, times the run,
 * drives the boost meter, and credits coins and score to PlayerPrefs when the round ends. Start
 * resets the static round state and schedules the intro on fixed delays (spawner speeds at 18s,
 * countdown at 18.5s, timer at 23s, crane removed at 35s). The first Update picks the route index
 * and speed band that those delayed calls read later. Update also copies the saved settings onto
 * the UI every frame and slides the pause, quit and settings panels. WinRace and LossRace write
 * the payout at once, then open a result panel whose counters tick up before time is frozen 15
 * seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Holds all per-route scene objects in parallel arrays indexed by the same route number, so the
/// arrays at each route position must describe the same route.
/// </summary>
public class HuntingGameplayController : MonoBehaviour
{
    /// <summary>
    /// One controller per route; only the entry at index receives the finish point, the attack
    /// calls and the press-and-hold flags.
    /// </summary>
    public PlayerDogController[] playerController;
    public GameObject[] StartPoints;
    /// <summary>
    /// Finish markers for route 0, one per speed band: [0] for speed 6 to under 7, [1] for 7 to
    /// under 8, [2] for 8 to under 9, [3] for 9 to 10. WinPoint2, WinPoint3 and WinPoint4 follow
    /// the same layout for routes 1, 2 and 3.
    /// </summary>
    public GameObject[] WinPoint1;
    public GameObject[] WinPoint2;
    public GameObject[] WinPoint3;
    public GameObject[] WinPoint4;
    /// <summary>
    /// Start objects for the GameplayHunting scene; its length sets the range of the random route
    /// index there.
    /// </summary>
    public GameObject[] HuntingStartPoint;
    /// <summary>
    /// Race-scene waypoint sets, activated by the same index as StartPoints and DistancePoints.
    /// </summary>
    public GameObject[] HuntingRaceWaypoints;
    public GameObject[] HuntingWaypoints;
    public GameObject[] DistancePoints;
    public GameObject DogsBox;
    public GameObject Crane;
    public GameObject QuickBunnyHunted;
    public GameObject BetBunnyHunted;
    public GameObject QuickRaceCompleted;
    public GameObject BetRaceCompleted;
    public GameObject walkButton;
    public GameObject attackButton;
    public GameObject CountDown;
    public GameObject pausepanel;
    public GameObject controls;
    public GameObject QuickWinPanel;
    public GameObject BetWinPanel;
    public GameObject QuickLossPanel;
    public GameObject BetLossPanel;
    public GameObject QuickWellPlayedPanel;
    public GameObject BetWellPlayedPanel;
    public GameObject quitpanel;
    public GameObject settingpanel;
   
    public GameObject CountDownSound;
    public GameObject BGmusic;
    public GameObject ButtonPressSound;
    public GameObject ToggleSound;
    public GameObject SliderSound;
    public GameObject BoostSound;
    public GameObject BoostPopup;
    public GameObject ComboPopup;
    public GameObject BunnyHuntedPopup;
    public GameObject LoseSound;
    public GameObject WinSound;
    public GameObject ScoreCounterSound;
    public GameObject speedParticle;
    public GameObject TiltNormal;
    public GameObject TouchNormal;
    public GameObject TiltSelected;
    public GameObject TouchSelected;
    public GameObject GamepadNormal;
    public GameObject GamepadSelected;
    public GameObject GamepadController;
    public GameObject SettingPanalShowTarget;
    public GameObject SettingPanalHideTarget;
    public GameObject PausePanalShowTarget;
    public GameObject PausePanalHideTarget;
    public GameObject QuitPanalShowTarget;
    public GameObject QuitPanalHideTarget;
    public Text FPSCounterText;
    public Text Timer;
    public Text LevelScore;
    public Text BetPoints_Win;
    public Text BetPoints_WellPlayed;
    public Text BetPoints_Loss;
    public Text QuickWinPoints;
    public Text QuickWellPlayedPoints;
    public Text BetWinPoints;
    public Text BetWellPlayedPoints;
    public Text LevelCoins;

    public Text QuickLossCoins;
    public Text QuickWellPlayedCoins;
    public Text QuickWinCoins;
    public Text BetLossCoins;
    public Text BetWellPlayedCoins;
    public Text BetWinCoins;
    public Text QuickWinLevelScore;
    public Text QuickWellPlayedLevelScore;
    public Text QuickLossLevelScore;
    public Text BetWinLevelScore;
    public Text BetLossLevelScore;
    public Text BetWellPlayedLevelScore;
    public Text QuickWinTotalCoins;
    public Text QuickWellPlayedTotalCoins;
    public Text QuickLossTotalCoins;
    public Text BetWinTotalCoins;
    public Text BetWellPlayedTotalCoins;
    public Text BetLossTotalCoins;
    public Text QuickWinTotalScore;
    public Text QuickWellPlayedTotalScore;
    public Text QuickLossTotalScore;
    public Text BetWinTotalScore;
    public Text BetWellPlayedTotalScore;
    public Text BetLossTotalScore;
    /// <summary>
    /// Static fields keep their values across scene loads, so Start resets them at the beginning of
    /// every round.
    /// </summary>
    public static bool paused;
    public static bool rabbitHunted;
    /// <summary>
    /// Raised one point per step by IncreaseScore, shown in LevelScore every frame, and added to
    /// the saved TotalScore when the round ends.
    /// </summary>
    public static int score;
    public Slider senstivity;
    /// <summary>
    /// Boost meter. It fills while fillBooster is set and drains while useBooster is set, and
    /// boostBtn is only enabled once it is full.
    /// </summary>
    public Slider Booster;
    public Toggle simple;
    public Toggle good;
    public Toggle fantastic;
    public Toggle gamesound;
    public Toggle bgmusic;
    public Toggle AutoAttack;
    public Toggle ManualAttack;
    public Button autoattackbtn;

    /// <summary>
    /// Seconds of scaled time since the timer started. It stops advancing while Time.timeScale is
    /// 0.
    /// </summary>
    private float GameTime;
    /// <summary>
    /// Saved dog speed, read on the first frame and used to choose the speed band, the spawner
    /// speeds and the attack speed-up.
    /// </summary>
    private float CurrentSpeed;

    /// <summary>
    /// Route chosen at random on the first frame. Every per-route array and playerController is
    /// read through it afterwards.
    /// </summary>
    public int index;
    /// <summary>
    /// Number of coins picked up this round. Each coin also adds 5 to score, and the count is added
    /// to TotalCoins when the round ends.
    /// </summary>
    public int coins;
    /// <summary>
    /// Raised by 150 for each bigbone pickup, kept apart from score and coins.
    /// </summary>
    public int PickupPoints;
    /// <summary>
    /// Both rewards are set to 50 in Start, which overrides any inspector value.
    /// </summary>
    public int RabbitHuntingReward;
    public int RaceWinReward;
    public Button boostBtn;
    public Scene activeScene;

    /// <summary>
    /// once guards the single activation of controls. once1 guards the first-frame route setup in
    /// Update.
    /// </summary>
    private bool once;
    private bool once1;
    /// <summary>
    /// Turns true 18 seconds into the round. It gates the controls panel and the gamepad overlay.
    /// </summary>
    private bool activeCanvas;
    /// <summary>
    /// Turns true 23 seconds into the round. It starts the timer and the boost meter.
    /// </summary>
    private bool StartTime;
    /// <summary>
    /// Booster cycle: fill until full, wait for BoostNow, drain while boosting, wait 5 seconds in
    /// BoosterDelay, then fill again.
    /// </summary>
    private bool fillBooster;
    private bool useBooster;
    /// <summary>
    /// Each Show/Hide pair is always set to opposite values, so Update slides a panel in only one
    /// direction at a time.
    /// </summary>
    private bool ShowSettingPanal;
    private bool HideSettingPanal;
    private bool ShowPausePanal;
    private bool HidePausePanal;
    private bool ShowQuitPanal;
    private bool HideQuitPanal;
    /// <summary>
    /// Spline movers for coins, pickups and hurdles per route. The first frame slows them to 0.001,
    /// and 18 seconds in they get their real speed.
    /// </summary>
    public splineMove[] HuntingRaceCoinSpline;
    public splineMove[] HuntingRacePickupSpline;
    public splineMove[] HuntingPickupSpline;
    public splineMove[] HuntingRaceHurdlesSpline;
    public splineMove[] HuntingHurdlesSpline;
    public GameObject MainCamera;
    public GameObject CraneCamera;
    public GameObject DogsDemoCamera;
    /// <summary>
    /// Set by the result counters while they tick. Update plays the score counter sound while it is
    /// true and pauses the sound when it is false.
    /// </summary>
    private bool counting;
    /// <summary>
    /// Remembers that the quit panel was opened over the pause panel, so that no() returns to the
    /// pause panel instead of resuming play.
    /// </summary>
    private bool isPaused;



    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {

        // Time.timeScale is global and survives scene loads, and a previous round may have left it
        // at 0 through pause, quit or TimeScaleZero.
        Time.timeScale = 1;
        controls.SetActive(false);
				// Static state from an earlier round would otherwise carry over into this scene.
				paused = false;
				rabbitHunted = false;
				RabbitHuntingReward = 50;
				RaceWinReward = 50;
				score = 0;
				coins = 0;
				PickupPoints = 0;
				 once = false;
				once1 = false;
				activeCanvas = false;
				StartTime = false;
				GameTime = 0.0f;
        fillBooster = true;
        useBooster = false;
				counting = false;
				// These coroutines start before the first Update, but index and CurrentSpeed are
				// only set on that first frame. All delays are 18 seconds or more, so the
				// coroutines read the chosen values.
				StartCoroutine(StartCountDown());
        // The scene name picks the mode here and in Update, WinRace and LossRace. A scene with any
        // other name gets no spawner setup.
        activeScene = SceneManager.GetActiveScene();
        if (activeScene.name == "GameplayHuntingRace")
        {
					StartCoroutine(HuntingRaceSpawnersDelay());

        }
        else if (activeScene.name == "GameplayHunting")
        {

            StartCoroutine(HuntingSpawnersDelay());
        }

        StartCoroutine(CanvasActivation());
        StartCoroutine(ActiveStartTime());
        StartCoroutine(DestroyCrane());
				// Fires at 23 seconds, the same moment ActiveStartTime starts the timer.
				Invoke("PlayerCameraJump", 23f);
    }
		/// <summary>
		/// Holds the CameraJump Animator bool true for 3 seconds and then clears it in
		/// CameraJumpFalse.
		/// </summary>
		private void PlayerCameraJump(){
			MainCamera.GetComponent<Animator> ().SetBool ("CameraJump", true);
			Invoke ("CameraJumpFalse", 3f);
		}
		private void CameraJumpFalse(){
			MainCamera.GetComponent<Animator> ().SetBool ("CameraJump", false);
		}
    /// <summary>
    /// At 35 seconds this looks up the crane and cabin by tag and hides them. FindGameObjectWithTag
    /// only finds active objects, so both must still be active by then.
    /// </summary>
    IEnumerator DestroyCrane()
    {
        yield return new WaitForSeconds(35f);
            Crane = GameObject.FindGameObjectWithTag("Crane");
            DogsBox = GameObject.FindGameObjectWithTag("RaceCabin");
            Crane.SetActive(false);
            DogsBox.SetActive(false);
        
            
    }
    /// <summary>
    /// Invoked 8 seconds after the first frame. Together with SwitchCamera2 it gives the camera
    /// order: crane camera for 0 to 8 seconds, dogs demo camera for 8 to 17 seconds, then the main
    /// camera.
    /// </summary>
    void SwitchCamera()
    {
        CraneCamera.SetActive(false);
        DogsDemoCamera.SetActive(true);
        Invoke("SwitchCamera2", 9f);
    }
    void SwitchCamera2()
    {
        MainCamera.SetActive(true);
        DogsDemoCamera.SetActive(false);
    }
    /// <summary>
    /// Starts the timer and the booster logic in Update at 23 seconds, just after the countdown's
    /// last beep.
    /// </summary>
    IEnumerator ActiveStartTime()
    {
        yield return new WaitForSeconds(23f);
        StartTime = true;
    }
    /// <summary>
    /// Lets Update show the controls panel and, in gamepad mode, the gamepad overlay from 18
    /// seconds on.
    /// </summary>
    IEnumerator CanvasActivation()
    {
        yield return new WaitForSeconds(18f);
        activeCanvas = true;
    }
    /// <summary>
    /// Gives each spawner spline a speed offset from the dog speed: coins +2, pickups +3, hurdles
    /// +4. For example, dog speed 8 gives 10, 11 and 12.
    /// </summary>
    IEnumerator HuntingRaceSpawnersDelay()
    {
        yield return new WaitForSeconds(18f);
        HuntingRaceCoinSpline[index].ChangeSpeed(CurrentSpeed + 2);
        HuntingRacePickupSpline[index].ChangeSpeed(CurrentSpeed +3);
        HuntingRaceHurdlesSpline[index].ChangeSpeed(CurrentSpeed + 4);
    }
    /// <summary>
    /// In the hunting scene pickups run at dog speed +3 and hurdles at dog speed +1. For example,
    /// speed 7 gives 10 and 8.
    /// </summary>
    IEnumerator HuntingSpawnersDelay()
    {
        yield return new WaitForSeconds(18f);
        HuntingPickupSpline[index].ChangeSpeed(CurrentSpeed + 3);
        HuntingHurdlesSpline[index].ChangeSpeed(CurrentSpeed + 1);
    }
    /// <summary>
    /// Countdown timeline: panel shown at 18.5 seconds, beeps at 18.7, 19.9, 21.1 and 22.3 seconds,
    /// panel hidden by HideCountDown at 23.5 seconds.
    /// </summary>
    IEnumerator StartCountDown()
    {
        yield return new WaitForSeconds(18.5f);
        CountDown.SetActive(true);
        Invoke("HideCountDown", 5);
        yield return new WaitForSeconds(0.2f);
        // Each beep is its own instance of the sound prefab, removed once its clip has played, so
        // beeps can overlap if the clip is longer than 1.2 seconds.
        GameObject count1 = Instantiate(CountDownSound,transform.position, transform.rotation);
        Destroy(count1, count1.transform.GetComponent<AudioSource>().clip.length);
        yield return new WaitForSeconds(1.2f);
        GameObject count2 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count2, count2.transform.GetComponent<AudioSource>().clip.length);
        yield return new WaitForSeconds(1.2f);
        GameObject count3 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count3, count3.transform.GetComponent<AudioSource>().clip.length);
        yield return new WaitForSeconds(1.2f);
        GameObject count4 = Instantiate(CountDownSound, transform.position, transform.rotation);
        Destroy(count4, count4.transform.GetComponent<AudioSource>().clip.length);

    }
    void HideCountDown()
    {
        CountDown.SetActive(false);
    }
    /// <summary>
    /// All the Play…Sound helpers follow this pattern: they do nothing unless the Sound pref is 1,
    /// otherwise they spawn the prefab and destroy it after its clip length.
    /// </summary>
    private void PlayButtonPressSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(ButtonPressSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    private void PlayToggleSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(ToggleSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    private void PlaySliderSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(SliderSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    private void PlayBoostSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(BoostSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    private void PlayLoseSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(LoseSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }
    private void PlayWinSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject sound = Instantiate(WinSound, transform.position, transform.rotation);
            Destroy(sound, sound.transform.GetComponent<AudioSource>().clip.length);
        }
    }


    // Update is called once per frame
    void Update()
    {
        // Keeps the saved coin total from staying negative. A bet loss can subtract more than the
        // player holds, and this corrects it on the next frame.
        if(PlayerPrefs.GetInt("TotalCoins") < 0)
        {
            PlayerPrefs.SetInt("TotalCoins", 0);
        }

        // First-frame setup: picks the route, stages the cameras and sets the spawner timings. It
        // runs once, because once1 is set at the end of the block.
        if (!once1)
        {
           
            CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");
            if (activeScene.name == "GameplayHunting")
            {
                 // The integer overload of Random.Range excludes the upper bound, so index runs
                 // from 0 to Length − 1.
                 index = UnityEngine.Random.Range(0, HuntingStartPoint.Length);
                HuntingStartPoint[index].SetActive(true);
                HuntingWaypoints[index].SetActive(true);
                SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed;
                SpeederRunGame.SRGGameController.tempSpeed = CurrentSpeed;
                // Near-zero speed keeps the spawner splines almost still until
                // HuntingSpawnersDelay sets their real speed at 18 seconds.
                HuntingPickupSpline[index].ChangeSpeed(0.001f);
                HuntingHurdlesSpline[index].ChangeSpeed(0.001f);
                // Tag lookups only find active objects, so the camera and countdown must be active
                // when the scene opens. They are switched off right after being found and switched
                // back on later by SwitchCamera2 and StartCountDown.
                MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
                CountDown = GameObject.FindGameObjectWithTag("CountDown");
                CountDown.SetActive(false);
                MainCamera.SetActive(false);
                CraneCamera = GameObject.FindGameObjectWithTag("CraneCamera");
                Invoke("SwitchCamera", 8f);
                DogsDemoCamera= GameObject.FindGameObjectWithTag("DogsDemo");
                DogsDemoCamera.SetActive(false);
                // Faster dogs get earlier and more frequent spawns. For example, speed 6.5 gives
                // the first pickup at 26 seconds and then one every 8 seconds, with hurdles at 28
                // seconds and then every 10. A speed below 6 or above 10 matches no band and
                // leaves the static timings as they were.
                if (CurrentSpeed >= 6 && CurrentSpeed <7)
                {
                    ActiveSpawner.PickupSpawner_initialTime = 26f;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8f;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 28f;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 10f;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    ActiveSpawner.PickupSpawner_initialTime = 25f;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7f;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 27f;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 9f;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    ActiveSpawner.PickupSpawner_initialTime = 24f;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    ActiveSpawner.PickupSpawner_initialTime = 24f;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                }
            }
            else if (activeScene.name == "GameplayHuntingRace")
            {
                // In the race scene the index also picks which WinPoint array is used, and only
                // the values 0 to 3 are handled below.
                index = UnityEngine.Random.Range(0, StartPoints.Length);
                StartPoints[index].SetActive(true);
                DistancePoints[index].SetActive(true);
                HuntingRaceWaypoints[index].SetActive(true);
                // Each route and speed band activates one finish marker and hands it to both the
                // player's controller and AIDogsRunning, so both race to the same point. For
                // example, route 2 at speed 7.5 uses WinPoint3[1] with coin, pickup and hurdle
                // spawns at 25 seconds and every 7 seconds after.
                if (index == 0)
                {
                    if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                    {
                        WinPoint1[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;
                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint1[0].transform;
                        AIDogsRunning.Winpoints = WinPoint1[0].transform;
                    }
                    else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                    {
                        WinPoint1[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;
                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint1[1].transform;
                        AIDogsRunning.Winpoints = WinPoint1[1].transform;
                    }
                    else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                    {
                        WinPoint1[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint1[2].transform;
                        AIDogsRunning.Winpoints = WinPoint1[2].transform;
                    }
                    else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                    {
                        WinPoint1[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint1[3].transform;
                        AIDogsRunning.Winpoints = WinPoint1[3].transform;
                    }
                }
                else if (index == 1)
                {
                    if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                    {
                        WinPoint2[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;
                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint2[0].transform;
                        AIDogsRunning.Winpoints = WinPoint2[0].transform;
                    }
                    else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                    {
                        WinPoint2[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;
                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint2[1].transform;
                        AIDogsRunning.Winpoints = WinPoint2[1].transform;
                    }
                    else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                    {
                        WinPoint2[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint2[2].transform;
                        AIDogsRunning.Winpoints = WinPoint2[2].transform;
                    }
                    else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                    {
                        WinPoint2[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint2[3].transform;
                        AIDogsRunning.Winpoints = WinPoint2[3].transform;
                    }

                }
                else if (index == 2)
                {
                    if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                    {
                        WinPoint3[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;
                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint3[0].transform;
                        AIDogsRunning.Winpoints = WinPoint3[0].transform;
                    }
                    else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                    {
                        WinPoint3[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;
                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint3[1].transform;
                        AIDogsRunning.Winpoints = WinPoint3[1].transform;
                    }
                    else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                    {
                        WinPoint3[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint3[2].transform;
                        AIDogsRunning.Winpoints = WinPoint3[2].transform;
                    }
                    else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                    {
                        WinPoint3[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint3[3].transform;
                        AIDogsRunning.Winpoints = WinPoint3[3].transform;
                    }

                }
                else if (index == 3)
                {
                    if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                    {
                        WinPoint4[0].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 26f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 8f;
                        ActiveSpawner.PickupSpawner_initialTime = 26f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 8f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 26f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 8f;
                        playerController[index].Winpoints = WinPoint4[0].transform;
                        AIDogsRunning.Winpoints = WinPoint4[0].transform;
                    }
                    else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                    {
                        WinPoint4[1].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 25f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 7f;
                        ActiveSpawner.PickupSpawner_initialTime = 25f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 7f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 25f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 7f;
                        playerController[index].Winpoints = WinPoint4[1].transform;
                        AIDogsRunning.Winpoints = WinPoint4[1].transform;
                    }
                    else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                    {
                        WinPoint4[2].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint4[2].transform;
                        AIDogsRunning.Winpoints = WinPoint4[2].transform;
                    }
                    else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                    {
                        WinPoint4[3].SetActive(true);
                        ActiveSpawner.CoinSpawner_initialTime = 24f;
                        ActiveSpawner.CoinSpawner_RepeatTime = 6f;
                        ActiveSpawner.PickupSpawner_initialTime = 24f;
                        ActiveSpawner.PickupSpawner_RepeatTime = 6f;
                        HurdlesSpawner.HurdlesSpawnerInitialTime = 24f;
                        HurdlesSpawner.HurdlesSpawnerRepeatTime = 6f;
                        playerController[index].Winpoints = WinPoint4[3].transform;
                        AIDogsRunning.Winpoints = WinPoint4[3].transform;
                    }

                }
                // The race branch then repeats the hunting branch's setup: the shared move speed,
                // the paused splines and the camera staging.
                SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed;
                SpeederRunGame.SRGGameController.tempSpeed = CurrentSpeed;
                HuntingRaceCoinSpline[index].ChangeSpeed(0.001f);
                HuntingRacePickupSpline[index].ChangeSpeed(0.001f);
                HuntingRaceHurdlesSpline[index].ChangeSpeed(0.001f);
                MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
                CountDown = GameObject.FindGameObjectWithTag("CountDown");
                CountDown.SetActive(false);
                MainCamera.SetActive(false);
                CraneCamera = GameObject.FindGameObjectWithTag("CraneCamera");
                Invoke("SwitchCamera", 8f);
                DogsDemoCamera = GameObject.FindGameObjectWithTag("DogsDemo");
                DogsDemoCamera.SetActive(false);
            }
            // Shows a non-smart banner only when a network is reachable and AdsManager.datePassed
            // is set.
            if(Application.internetReachability != NetworkReachability.NotReachable&& AdsManager.datePassed)
            {
                AdsManager.instance.isSmartBanner = false;
                AdsManager.instance.ShowBanner();
            }

            once1 = true;
        }
        if (StartTime)
        {
            // Scaled delta time, so the clock stops while the game is paused or frozen.
            GameTime += 1 * Time.deltaTime;
            int minutes = (int)(GameTime / 60f);
            float seconds = Mathf.Floor(GameTime % 60f);
            // Gives whole hundredths of a second. For example, GameTime 75.437 shows as 01:15.43: minutes
            // = 1, seconds = floor(75.437 % 60) = 15, fraction = floor(7543.7 % 100) = 43.
            float fraction = Mathf.Floor((GameTime * 100) % 100);

            // Each placeholder's format "00" pads to two digits, so 5 minutes 3 seconds 7
            // hundredths shows as 05:03.07.
            Timer.text = string.Format("{00:00}:{01:00}.{02:00}", minutes, seconds, fraction);

            // Filling adds 1/30 per second of play, so an empty meter is full after 30 seconds.
            if (fillBooster && Time.timeScale==1)
            {
                Booster.value += Time.deltaTime / 30f;
                // Slider clamps its value to its range, so the equality test is reached when the
                // slider's maximum is 1.
                if (Booster.value == 1)
                {
                    boostBtn.interactable = true;
                    fillBooster = false;
                }
            }
            // Draining removes 1/8 per second, so a full boost lasts 8 seconds. With the 5-second
            // BoosterDelay and a 30-second refill, boosts are at least 43 seconds apart.
            if (useBooster && Time.timeScale == 1)
            {
                Booster.value -= Time.deltaTime / 8f;

                if (Booster.value == 0)
                {
                    StartCoroutine(BoosterDelay());
                    useBooster = false;
                }
            }

        }
        // Writes the saved settings back onto the UI every frame, so the panel always reflects
        // PlayerPrefs. Quality is also re-applied each frame.
        senstivity.value = PlayerPrefs.GetFloat("Senstivity");
        // The stored quality values 2, 3 and 4 are exactly the values gameQuality writes.
        if (PlayerPrefs.GetInt("GameQuality") == 2)
        {
            simple.isOn = true;
            QualitySettings.SetQualityLevel(2);
        }
        else if (PlayerPrefs.GetInt("GameQuality") == 3)
        {
            good.isOn = true;
            QualitySettings.SetQualityLevel(3);
        }
        else if (PlayerPrefs.GetInt("GameQuality") == 4)
        {
            fantastic.isOn = true;
            QualitySettings.SetQualityLevel(4);
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            gamesound.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            gamesound.isOn = false;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            bgmusic.isOn = true;
        }
        else if (PlayerPrefs.GetInt("Music") == 0)
        {
            bgmusic.isOn = false;
        }
        // AutoAttack 1 hides the manual attack button. AutoAttack 0 shows it unless the gamepad is
        // the controller. In gamepad mode with AutoAttack 0 the button is hidden.
        if (PlayerPrefs.GetInt("AutoAttack") == 1)
        {
            AutoAttack.isOn = true;
            autoattackbtn.gameObject.SetActive(false);
        }
        else if ((PlayerPrefs.GetInt("AutoAttack") == 0) && (PlayerPrefs.GetString("Controller") != "Gamepad"))
        {
            AutoAttack.isOn = false;
            autoattackbtn.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetString("Controller") == "Gamepad")
        {
            autoattackbtn.gameObject.SetActive(false);
        }
        // These strings must match those written by ChangeController exactly, including the
        // lowercase "tilt".
        if (PlayerPrefs.GetString("Controller") == "tilt")
        {

            TiltSelected.SetActive(true);
            TiltNormal.SetActive(false);
            TouchSelected.SetActive(false);
            TouchNormal.SetActive(true);
            GamepadNormal.SetActive(true);
            GamepadSelected.SetActive(false);
            GamepadController.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Controller") == "Touch")
        {

            TiltSelected.SetActive(false);
            TiltNormal.SetActive(true);
            TouchSelected.SetActive(true);
            TouchNormal.SetActive(false);
            GamepadNormal.SetActive(true);
            GamepadSelected.SetActive(false);
            GamepadController.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Controller") == "Gamepad")
        {

            TiltSelected.SetActive(false);
            TiltNormal.SetActive(true);
            TouchSelected.SetActive(false);
            TouchNormal.SetActive(true);
            GamepadNormal.SetActive(false);
            GamepadSelected.SetActive(true);
            // Tilt and Touch switch the gamepad overlay off every frame, while Gamepad switches it
            // on only from 18 seconds on.
            if (activeCanvas)
            {
                GamepadController.SetActive(true);
            }
        }
        

        // Controls appear once, at 18 seconds. Later code can hide them without this re-showing
        // them.
        if (activeCanvas && !once)
        {
            controls.SetActive(true);
         
            once = true;
           
        }
        LevelScore.text = score.ToString();
        LevelCoins.text = coins.ToString();

        // Escape also arrives from the Android back key, so that key opens the quit panel too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitgame();
        }
        // Panel slides step a fixed distance per frame rather than per second. Because the step
        // does not use scaled time, the panels still move while Time.timeScale is 0 on the pause
        // and quit screens.
        if (ShowSettingPanal)
        {
            if (settingpanel.transform.position.y < SettingPanalShowTarget.transform.position.y)
            {
                // MoveTowards lands exactly on the target when the remaining distance is within
                // the step, so the equality check on the hide path is reached.
                settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalShowTarget.transform.position, 150f);
            }
        }
        else if (HideSettingPanal)
        {

            if (settingpanel.transform.position.y > SettingPanalHideTarget.transform.position.y)
            {
                settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalHideTarget.transform.position, 150f);
                if (settingpanel.transform.position.y == SettingPanalHideTarget.transform.position.y)
                {
                    settingpanel.SetActive(false);
                }
            }
        }
        // The pause panel moves 90 units per frame and is deactivated when it reaches the hide
        // target's height.
        if (ShowPausePanal)
        {
            pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalShowTarget.transform.position, 90f);
        }
        else if (HidePausePanal)
        {
            pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalHideTarget.transform.position, 90f);
            if (pausepanel.transform.position.y == PausePanalHideTarget.transform.position.y)
            {
                pausepanel.SetActive(false);
            }
        }
        // The quit panel moves 120 units per frame, otherwise the same as the pause panel.
        if (ShowQuitPanal)
        {
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalShowTarget.transform.position, 120f);
        }
        else if (HideQuitPanal)
        {
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalHideTarget.transform.position, 120f);
            if (quitpanel.transform.position.y == QuitPanalHideTarget.transform.position.y)
            {
                quitpanel.SetActive(false);
            }
        }
			// Starts the counter sound when counting turns on and pauses it when counting turns
			// off, so the tick sound follows the result counters.
			if (counting) {
				if (!ScoreCounterSound.GetComponent<AudioSource> ().isPlaying) {
					Debug.Log ("Counting :" + counting);
					ScoreCounterSound.GetComponent<AudioSource> ().Play ();
				}
			} else if(ScoreCounterSound.GetComponent<AudioSource>().isPlaying){
				ScoreCounterSound.GetComponent<AudioSource> ().Pause ();
			}
			
    }
    private void HideBoostPopup()
    {
        BoostPopup.SetActive(false);
    }
    /// <summary>
    /// Does nothing until the meter is full. Then it starts the boost: sound, popup, the booster
    /// slow control in place of the run slow control, the controller's speedbooster flag and the
    /// drain in Update.
    /// </summary>
    public void BoostNow()
    {
        if (Booster.value >= 1)
        {
            PlayBoostSound();
            // The boost popup is skipped while a combo or bunny popup is showing, so popups do not
            // stack.
            if (!ComboPopup.activeInHierarchy && !BunnyHuntedPopup.activeInHierarchy)
            {
                BoostPopup.SetActive(true);
                Invoke("HideBoostPopup", 2f);
            }
            boostBtn.interactable = false;
            playerController[index].BosterSlow.gameObject.SetActive(true);
            playerController[index].RunSlow.gameObject.SetActive(false);
            playerController[index].speedbooster = true;
            // The speed particles are parented to the camera so they follow it, and they live 8
            // seconds, the same time the meter takes to drain.
            GameObject speedParticles = Instantiate(speedParticle, MainCamera.transform.position, MainCamera.transform.rotation);
            speedParticles.transform.SetParent(MainCamera.transform);
            Destroy(speedParticles, 8f);
            useBooster = true;
        }
    }
    /// <summary>
    /// Holds the meter at empty for 5 seconds after a boost before Update refills it.
    /// </summary>
    IEnumerator BoosterDelay()
    {
        yield return new WaitForSeconds(5f);
        fillBooster = true;
       
    }
    /// <summary>
    /// Opens the quit panel and freezes time. If the pause panel was open it is hidden and isPaused
    /// is set, so that no() can return to it.
    /// </summary>
    public void quitgame()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet1);
        }
        PlaySliderSound();
        Debug.Log("Interstitial Ad Quit Game");
        if (pausepanel.activeInHierarchy)
        {
            isPaused = true;
            pausepanel.SetActive(false);
        }

        ShowQuitPanal = true;
        HideQuitPanal = false;
        Time.timeScale = 0;
        walkButton.SetActive(false);
        attackButton.SetActive(false);
        quitpanel.SetActive(true);

    }
    /// <summary>
    /// Plays the press sound and calls Application.Quit.
    /// </summary>
    public void yes()
    {
        PlayButtonPressSound();
        Application.Quit();
    }
    /// <summary>
    /// Closes the quit panel. It either goes back to the pause panel, with time still frozen, or
    /// restores the walk and attack buttons and sets timeScale back to 1.
    /// </summary>
    public void no()
    {
        PlaySliderSound();
        if (isPaused)
        {
            ShowQuitPanal = false;
            HideQuitPanal = true;
            pausepanel.SetActive(true);
            isPaused = false;
        }
        else
        {
            ShowQuitPanal = false;
            HideQuitPanal = true;
            walkButton.SetActive(true);
            attackButton.SetActive(true);
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Freezes time, blurs the main camera, hides the walk and attack buttons and slides the pause
    /// panel in. BackGroundMusic switches the music state here and again in resume(1).
    /// </summary>
    public void pause()
    {
        PlaySliderSound();
        BackGroundMusic();
        Debug.Log("Interstitial Ad Pause");
        pausepanel.SetActive(true);
        walkButton.SetActive(false);
        attackButton.SetActive(false);
        paused = true;
        MainCamera.GetComponent<Blur>().enabled = true;
        ShowPausePanal = true;
        HidePausePanal = false;
        Time.timeScale = 0;


    }
    /// <summary>
    /// Flips the music: starts it when stopped and stops it when playing. It is used by pause, by
    /// resume and 5 seconds after a round ends.
    /// </summary>
    private void BackGroundMusic()
    {
        if (!BGmusic.GetComponent<AudioSource>().isPlaying)
        {
            BGmusic.GetComponent<AudioSource>().Play();
        }
        else if (BGmusic.GetComponent<AudioSource>().isPlaying)
        {
            BGmusic.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// Case 1 resumes play: banner, music, unblurred camera, buttons and timeScale 1. Case 2 slides
    /// the settings panel out and the pause panel back in, leaving time frozen.
    /// </summary>
    public void resume(int i)
    {
        switch (i)
        {
            case 1:
                {
                    if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
                    {
                        AdsManager.instance.isSmartBanner = false;
                        AdsManager.instance.ShowBanner();
                    }
                    PlaySliderSound();
                    BackGroundMusic();
                    paused = false;
                    ShowPausePanal = false;
                    HidePausePanal = true;
                    walkButton.SetActive(true);
                    attackButton.SetActive(true);
                    MainCamera.GetComponent<Blur>().enabled = false;
                    Time.timeScale = 1;
                    break;
                }
            case 2:
                {
                    PlaySliderSound();
                    pausepanel.SetActive(true);
                    HideSettingPanal = true;
                    ShowSettingPanal = false;
                    ShowPausePanal = true;
                    HidePausePanal = false;
                    paused = false;
                    break;
                }
        }
    }
    /// <summary>
    /// Reloads the current scene. Start then resets the static round state and timeScale.
    /// </summary>
    public void restart()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet4);
        }
        Debug.Log("Interstitial Ad Restart");
        PlayButtonPressSound();
        Time.timeScale = 1;
        ShowSettingPanal = false;
        HideSettingPanal = true;
        // Application.LoadLevel completes the load after this frame, so the line after it still
        // runs.
        Application.LoadLevel(Application.loadedLevel);
        paused = false;
    }
    /// <summary>
    /// Loads the scene at build index 0 after restoring normal time.
    /// </summary>
    public void mainmenu()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet4);
        }
        Debug.Log("Interstitial Ad MainMenu");
        PlayButtonPressSound();
        ShowSettingPanal = false;
        HideSettingPanal = true;
        Time.timeScale = 1;
        SceneManager.LoadScene(0);

    }
    /// <summary>
    /// Loads the scene at build index 1 with normal time restored.
    /// </summary>
    public void Upgrade()
    {
        Time.timeScale = 1;
        PlayButtonPressSound();
        SceneManager.LoadScene(1);

    }
    /// <summary>
    /// Swaps the pause panel for the settings panel by setting both slide directions together.
    /// </summary>
    public void setting()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet4);
        }
        PlaySliderSound();
        Debug.Log("Interstitial Ad Setting");
        settingpanel.SetActive(true);
        ShowSettingPanal = true;
        HideSettingPanal = false;
        ShowPausePanal = false;
        HidePausePanal = true;
    }
    /// <summary>
    /// Saves the sound toggle as 1 or 0. The Play…Sound helpers check this value, and Update copies
    /// it back onto the toggle each frame.
    /// </summary>
    public void gameSoundToggle()
    {
        PlayToggleSound();
        if (gamesound.isOn)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        else if (!gamesound.isOn)
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
    }
    public void bgmusicToggle()
    {
        PlayToggleSound();
        if (bgmusic.isOn)
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        else if (!bgmusic.isOn)
        {
            PlayerPrefs.SetInt("Music", 0);
        }
    }
    /// <summary>
    /// Argument 1 turns auto attack on and hides the attack button. Argument 2 turns it off and
    /// shows the button. Other values only play the toggle sound.
    /// </summary>
    public void AutoAttackToggle(int i)
    {
        PlayToggleSound();
        switch (i)
        {
            case 1:
                {
                    PlayerPrefs.SetInt("AutoAttack", 1);
                    autoattackbtn.gameObject.SetActive(false);
                    break;
                }
            case 2:
                {
                    PlayerPrefs.SetInt("AutoAttack", 0);
                    autoattackbtn.gameObject.SetActive(true);
                    break;
                }
        }
    }
    /// <summary>
    /// Maps the toggle number to a quality level: 1 → 2, 2 → 3, 3 → 4. It saves the level as given,
    /// so Update re-applies the same one.
    /// </summary>
    public void gameQuality(int i)
    {
        PlayToggleSound();
        switch (i)
        {
            case 1:
                {
                    QualitySettings.SetQualityLevel(2);
                    PlayerPrefs.SetInt("GameQuality", 2);
                    break;
                }
            case 2:
                {
                    QualitySettings.SetQualityLevel(3);
                    PlayerPrefs.SetInt("GameQuality", 3);
                    break;
                }

            case 3:
                {
                    QualitySettings.SetQualityLevel(4);
                    PlayerPrefs.SetInt("GameQuality", 4);
                    break;
                }
        }
    }
    /// <summary>
    /// Updates the selected-state graphics and saves the controller name that Update and the
    /// auto-attack logic read back.
    /// </summary>
    public void ChangeController(int i)
    {
        PlayButtonPressSound();
        switch (i)
        {
            case 1:
                {
                    TiltSelected.SetActive(true);
                    TiltNormal.SetActive(false);
                    TouchSelected.SetActive(false);
                    TouchNormal.SetActive(true);
                    GamepadNormal.SetActive(true);
                    GamepadSelected.SetActive(false);
                    PlayerPrefs.SetString("Controller", "tilt");
                    break;
                }
            case 2:
                {
                    TiltSelected.SetActive(false);
                    TiltNormal.SetActive(true);
                    TouchSelected.SetActive(true);
                    TouchNormal.SetActive(false);
                    GamepadNormal.SetActive(true);
                    GamepadSelected.SetActive(false);
                    PlayerPrefs.SetString("Controller", "Touch");
                    break;
                }
            case 3:
                {
                    TiltSelected.SetActive(false);
                    TiltNormal.SetActive(true);
                    TouchSelected.SetActive(false);
                    TouchNormal.SetActive(true);
                    GamepadNormal.SetActive(false);
                    GamepadSelected.SetActive(true);
                    PlayerPrefs.SetString("Controller", "Gamepad");
                    break;
                }
        }
    }
    /// <summary>
    /// Saves the slider value, and Update reads it back onto the same slider each frame.
    /// </summary>
    public void ChangeSenstivity()
    {
        PlayerPrefs.SetFloat("Senstivity", senstivity.value);
    }
    /// <summary>
    /// Credits a won round. The hunting scene adds score plus either 50 coins (quick) or five times
    /// the bet (bet). In the race scene, catching the rabbit adds 50 + 50 coins (quick) or five
    /// times the bet; winning the race without the rabbit adds 50 coins (quick) or twice the bet.
    /// Picked-up coins are added in every case.
    /// </summary>
    public void WinRace()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.HideBanner();
        }
			PlayWinSound ();
			// The interstitial fires at 3 seconds and the music is switched at 5 seconds,
			// independent of which result panel follows.
			Invoke ("BackGroundMusic", 5f);
			Invoke ("InterstitialAd", 3f);
        if (activeScene.name == "GameplayHunting")
        {
            if (PlayerPrefs.GetString("GameType") == "QuickHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RabbitHuntingReward + coins);
                Invoke("ShowQuickHuntingWinPanel", 3f);
            }
            else if (PlayerPrefs.GetString("GameType") == "BetHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                // For example, a bet of 20 with 7 coins picked up adds 20 × 5 + 7 = 107 to
                // TotalCoins.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (PlayerPrefs.GetInt("RaceBet") * 5) + coins);
							Invoke ("ShowBetHuntingWinPanel", 3f);
            }
        }
        else if (activeScene.name == "GameplayHuntingRace")
        {
            // The rabbit flag is read from PlayerPrefs, so the code that catches the rabbit must
            // save it before WinRace or LossRace runs.
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
            {
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RabbitHuntingReward + RaceWinReward + coins);
                    Invoke("ShowQuickHuntingRaceWinPanel", 0.25f);
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (PlayerPrefs.GetInt("RaceBet") * 5) + coins);
							Invoke ("ShowBetHuntingRaceWinPanel", 0.25f);
                }
            }
            else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
            {
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    QuickRaceCompleted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RaceWinReward + coins);
                    Invoke("ShowQuickHuntingRaceWellPalyedPanel", 0.25f);
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    BetRaceCompleted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (PlayerPrefs.GetInt("RaceBet") * 2) + coins);
							Invoke ("ShowBetHuntingRaceWellPalyedPanel", 0.25f);
                }
            }
        }
    }
    /// <summary>
    /// Shows an interstitial from the first ad set when online and datePassed is set.
    /// </summary>
    private void InterstitialAd()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.ShowAd(AdSets.AdSet1);
        }
        Debug.Log("Interstitial Ad");
    }
    /// <summary>
    /// Every Show…Panel method follows this pattern: hide the controls, open the panel, start its
    /// counters 2 seconds later and freeze time at 15 seconds. The counters wait in scaled time, so
    /// any still running at the freeze stop there.
    /// </summary>
    private void ShowQuickHuntingWinPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickWinPanel.SetActive(true);
        Invoke("QuickHuntingWinTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    /// <summary>
    /// Counters show this round's values from 0 and the totals from the old saved value up to the
    /// new one. For example, with TotalCoins now 1000, 12 coins and a 50 reward, the total counts
    /// from 938 to 1000.
    /// </summary>
    private void QuickHuntingWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0,RabbitHuntingReward, QuickWinPoints));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWinLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWinCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - (coins+RabbitHuntingReward)), PlayerPrefs.GetInt("TotalCoins"), QuickWinTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), QuickWinTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowBetHuntingWinPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetWinPanel.SetActive(true);
        Invoke("BetHuntingWinTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void BetHuntingWinTextIncreamentDelay()
    {
        // BetWinPoints shows the winnings (five times the bet) and BetPoints_Win shows the bet
        // itself.
        StartCoroutine(ShowIncreamentalText(0, (5*PlayerPrefs.GetInt("RaceBet")), BetWinPoints));
        StartCoroutine(ShowIncreamentalText(0, score, BetWinLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWinCoins));
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Win));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - (coins + (5 * PlayerPrefs.GetInt("RaceBet")))), PlayerPrefs.GetInt("TotalCoins"), BetWinTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), BetWinTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowQuickHuntingRaceWinPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickWinPanel.SetActive(true);
        Invoke("QuickHuntingRaceWinTextIncreamentDelay", 2f);
        Invoke("TimeScaleZero", 15);
    }
    private void QuickHuntingRaceWinTextIncreamentDelay()
    {
        // In a race win with the rabbit caught, the points shown are both rewards together, 50 +
        // 50 = 100 with the values set in Start.
        StartCoroutine(ShowIncreamentalText(0, (RabbitHuntingReward+RaceWinReward), QuickWinPoints));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWinLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWinCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - (coins+ (RabbitHuntingReward + RaceWinReward))), PlayerPrefs.GetInt("TotalCoins"), QuickWinTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), QuickWinTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowBetHuntingRaceWinPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetWinPanel.SetActive(true);
        Invoke("BetHuntingRaceWinTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void BetHuntingRaceWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, (5 * PlayerPrefs.GetInt("RaceBet")), BetWinPoints));
        StartCoroutine(ShowIncreamentalText(0, score, BetWinLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWinCoins));
        StartCoroutine(ShowIncreamentalText(0,  PlayerPrefs.GetInt("RaceBet"), BetPoints_Win));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - (coins + (5 * PlayerPrefs.GetInt("RaceBet")))), PlayerPrefs.GetInt("TotalCoins"), BetWinTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), BetWinTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowQuickHuntingRaceWellPalyedPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickWellPlayedPanel.SetActive(true);
        Invoke("QuickHuntingRaceWellPlayedTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void QuickHuntingRaceWellPlayedTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0,RabbitHuntingReward, QuickWellPlayedPoints));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWellPlayedLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWellPlayedCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - (coins + RabbitHuntingReward)), PlayerPrefs.GetInt("TotalCoins"), QuickWellPlayedTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), QuickWellPlayedTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowBetHuntingRaceWellPalyedPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetWellPlayedPanel.SetActive(true);
        Invoke("BetHuntingRaceWellPlayedTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void BetHuntingRaceWellPlayedTextIncreamentDelay()
    {
        // A well-played bet race pays twice the bet, so a bet of 30 shows 60 here.
        StartCoroutine(ShowIncreamentalText(0,(2*PlayerPrefs.GetInt("RaceBet")), BetWellPlayedPoints));
        StartCoroutine(ShowIncreamentalText(0, score, BetWellPlayedLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWellPlayedCoins));
        StartCoroutine(ShowIncreamentalText(0,PlayerPrefs.GetInt("RaceBet"), BetPoints_WellPlayed));

        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - (coins + (2 * PlayerPrefs.GetInt("RaceBet")))), PlayerPrefs.GetInt("TotalCoins"), BetWellPlayedTotalCoins));

        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), BetWellPlayedTotalScore));

        MainCamera.GetComponent<Blur>().enabled = true;
    }
    /// <summary>
    /// Credits a lost round. Bet modes without the rabbit subtract the bet, and quick modes without
    /// the rabbit add only picked-up coins. A race player who caught the rabbit but lost still gets
    /// 50 coins or twice the bet and sees the well-played panel.
    /// </summary>
    public void LossRace()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
        {
            AdsManager.instance.HideBanner();
        }
        PlayLoseSound();
        Invoke("BackGroundMusic", 5);
        Invoke("InterstitialAd", 3f);
        if (activeScene.name == "GameplayHunting")
        {
            if (PlayerPrefs.GetString("GameType") == "BetHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                // For example, TotalCoins 200, a bet of 40 and 6 coins leave 200 − 40 + 6 = 166.
                // If the result is below 0, Update resets it to 0 on the next frame.
                PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") - PlayerPrefs.GetInt("RaceBet")) + coins);
                Invoke("ShowBetHuntingLossPanel", 3f);
            }
            else if (PlayerPrefs.GetString("GameType") == "QuickHunting")
            {
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                PlayerPrefs.SetInt("TotalCoins",  PlayerPrefs.GetInt("TotalCoins") + coins);
                 Invoke("ShowQuickHuntingLossPanel",3f);
            }
        }
        else if (activeScene.name == "GameplayHuntingRace")
        {
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
            {
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    QuickBunnyHunted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RabbitHuntingReward + coins);
                    Invoke("ShowQuickHuntingRaceWellPalyedPanel", 0.25f);
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    BetBunnyHunted.SetActive(true);
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + ((2*PlayerPrefs.GetInt("RaceBet"))) + coins);
                    Invoke("ShowBetHuntingRaceWellPalyedPanel", 0.25f);
                }
            }
            else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
            {
                if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
                    Invoke("ShowQuickHuntingRaceLossPanel", 0.25f);
                }
                else if (PlayerPrefs.GetString("GameType") == "BetHuntingRace")
                {
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - PlayerPrefs.GetInt("RaceBet") + coins);
                    Invoke("ShowBetHuntingRaceLossPanel", 0.25f);
                }
            }
        }

    }
    /// <summary>
    /// Loss panels count score and coins from 0, and the totals up from the saved value minus this
    /// round's coins and score.
    /// </summary>
    private void ShowQuickHuntingLossPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickLossPanel.SetActive(true);
        Invoke("QuickHuntingLossTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void QuickHuntingLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, score, QuickLossLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickLossCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - coins), PlayerPrefs.GetInt("TotalCoins"), QuickLossTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), QuickLossTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowBetHuntingLossPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetLossPanel.SetActive(true);
        Invoke("BetHuntingLossTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void BetHuntingLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, score, BetLossLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, BetLossCoins));
        // The bet that was lost is shown as a plain count from 0.
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Loss));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - coins), PlayerPrefs.GetInt("TotalCoins"), BetLossTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), BetLossTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowQuickHuntingRaceLossPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickLossPanel.SetActive(true);
        Invoke("QuickHuntingRaceLossTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void QuickHuntingRaceLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, score, QuickLossLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickLossCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - coins), PlayerPrefs.GetInt("TotalCoins"), QuickLossTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), QuickLossTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    private void ShowBetHuntingRaceLossPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetLossPanel.SetActive(true);
        Invoke("BetHuntingRaceLossTextIncreamentDelay",2f);
        Invoke("TimeScaleZero", 15);
    }
    private void BetHuntingRaceLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, score, BetLossLevelScore));
        StartCoroutine(ShowIncreamentalText(0, coins, BetLossCoins));
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Loss));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalCoins") - coins), PlayerPrefs.GetInt("TotalCoins"), BetLossTotalCoins));
        StartCoroutine(ShowIncreamentalText((PlayerPrefs.GetInt("TotalScore") - score), PlayerPrefs.GetInt("TotalScore"), BetLossTotalScore));
        MainCamera.GetComponent<Blur>().enabled = true;
    }
    /// <summary>
    /// Matches exact pickup names. A coin adds one coin and 5 score, a smallbone adds 20 score, a
    /// bigbone adds 150 to PickupPoints, and any other string is ignored.
    /// </summary>
    public void PickupMethod(string s)
    {
        if (s == "coin")
        {
            coins++;
            StartCoroutine(IncreaseScore(5));

        }
        else if (s == "smallbone")
        {
            StartCoroutine(IncreaseScore(20));

        }
        else if (s == "bigbone")
        {
            PickupPoints += 150;

        }

    }
    /// <summary>
    /// Adds one point per wait. WaitForSeconds resumes no sooner than the next frame, so at 60 fps
    /// a 20-point bonus takes about 20 frames to add up.
    /// </summary>
    public IEnumerator IncreaseScore(int scr)
    {
        for (int i = 0; i < scr; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            score++;
        }
    }
    /// <summary>
    /// Counts inclusively from startVal to EndVal, roughly one step per frame. If EndVal is below
    /// startVal the loop never runs, leaving the text and counting untouched.
    /// </summary>
    IEnumerator ShowIncreamentalText(int startVal, int EndVal, Text ValToChange)
    {
        for (int i = startVal; i <= EndVal; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            ValToChange.text = i.ToString();
						counting = true;
						if (i == EndVal) {
							counting = false;
						}
        }

    }
    /// <summary>
    /// Called 15 seconds after each result panel opens, which stops scaled-time movement behind the
    /// panel.
    /// </summary>
    public void TimeScaleZero()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// Attack timeline for the selected dog. Cycle dogs enable their attack collider and animation,
    /// return to running at 0.45 seconds and drop the collider at 1 second. Other dogs also speed
    /// up during the jump and return at 0.4 seconds.
    /// </summary>
    public void attack()
    {
				if (playerController [index].cycleDog) {
					playerController [index].attackColliderCycleDog [playerController [index].currentDog].enabled = true;
					playerController [index].CycleDogAnim [playerController [index].currentDog].SetBool ("attack", true);
					Invoke ("backtorun", 0.45f);
					Invoke ("DisableAttackColCycle", 1f);
				} else {
					playerController [index].attacking = true;
					// The attack jump runs at 1.25 times the saved speed, e.g. 8 becomes 10, until
					// backtorun calls resetSpeed.
					SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed*1.25f;
					playerController [index].attackColliderSimpleDog [playerController [index].currentDog].enabled = true;
					playerController [index].SimpleDogAnim [playerController [index].currentDog].SetBool ("attackjump", true);
					Invoke ("backtorun", 0.4f);
					Invoke ("DisableAttackCol", 1f);
				}
    }
    /// <summary>
    /// Both collider switches read currentDog at call time, 1 second after the attack began.
    /// </summary>
    private void DisableAttackColCycle()
    {
        playerController[index].attackColliderCycleDog[playerController[index].currentDog].enabled = false;
    }
    private void DisableAttackCol()
    {
        playerController[index].attackColliderSimpleDog[playerController[index].currentDog].enabled = false;
    }
    /// <summary>
    /// For cycle dogs this picks the landing animation from the saved rabbit flag: 0 plays
    /// NotPerfectAttack and clears it 0.45 seconds later, 1 plays PerfectAttack and ends the
    /// attack. For other dogs it ends the attack state, speed and jump animation.
    /// </summary>
    public void backtorun()
    {
        if (playerController[index].cycleDog)
        {
            if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0)
            {
                playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("NotPerfectAttack", true);
                Invoke("NotPerfectAttackFalse", 0.45f);
            }
            else if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 1)
            {
                playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("PerfectAttack", true);
                playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("attack", false);
            }
        }else {
            playerController[index].attacking = false;
            playerController[index].resetSpeed();
            playerController[index].SimpleDogAnim[playerController[index].currentDog].SetBool("attackjump", false);
        }
    }
        /// <summary>
        /// Clears both the attack and NotPerfectAttack bools together, so the cycle dog's animator
        /// leaves the missed-attack state.
        /// </summary>
        private void NotPerfectAttackFalse()
        {
        playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("attack", false);
        playerController[index].CycleDogAnim[playerController[index].currentDog].SetBool("NotPerfectAttack", false);

    }
    /// <summary>
    /// The pointer handlers set a flag on the selected controller on press and clear it on release,
    /// so each flag is true only while the control is held.
    /// </summary>
    public void RunFastPointerDown()
    {
        playerController[index].runfast = true;
        
    }
    public void RunFastPointerUp()
    {
        playerController[index].runfast = false;
    }
    public void RunSlowPointerDown()
    {
        playerController[index].runslow = true;
    }
    public void RunSlowPointerUp()
    {
        playerController[index].runslow = false;
    }
    public void RunCycleSlowPointerDown()
    {
        playerController[index].cycleSlow = true;
    }
    public void RunCycleSlowPointerUp()
    {
        playerController[index].cycleSlow = false;
    }
    public void RunBoosterSlowPointerDown()
    {
        playerController[index].BoosterSlow = true;
    }
    public void RunBoosterSlowPointerUp()
    {
        playerController[index].BoosterSlow = false;
    }
}
