/*
 * Runs one dog race scene. On the first frame it picks a random lane, turns on that lane's start,
 * distance and finish markers, and picks the finish marker by the stored dog speed. It also writes
 * spawn timings and the finish transform into static fields of other classes. Start launches
 * timers that stage the intro against the moment Start runs, and the race clock only runs once
 * StartTime is true. Each frame Update advances the clock and boost meter, copies PlayerPrefs into
 * the settings widgets, and slides the pause, settings and quit panels toward their targets.
 * Button handlers steer the chosen lane's PlayerDogController and open or close panels. WinRace
 * and LossRace bank the rewards in PlayerPrefs, count the totals up on a result panel, then freeze
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SWS;
public class RacingGameplayController : MonoBehaviour
{
    /// <summary>
    /// Indexed by the same lane number as StartPoints; only playerController[index] receives input
    /// and the finish transform.
    /// </summary>
    public PlayerDogController[] playerController;

    public GameObject[] StartPoints;

    /// <summary>
    /// One array per lane (WinPoint1 is lane 0 through WinPoint4 for lane 3), each holding four
    /// finish markers picked by speed band: [0] for 6–7, [1] for 7–8, [2] for 8–9, [3] for 9–10.
    /// </summary>
    public GameObject[] WinPoint1;
    public GameObject[] WinPoint2;
    public GameObject[] WinPoint3;
    public GameObject[] WinPoint4;

    public GameObject[] WayPoints;
    /// <summary>
    /// Indexed by lane; only DistancePoints[index] is activated on the first frame.
    /// </summary>
    public GameObject[] DistancePoints;



    /// <summary>
    /// Overwritten 30 s after Start by a lookup of the object tagged RaceCabin, so the value set in
    /// the Inspector is replaced before use.
    /// </summary>
    public GameObject DogsBox;
    public GameObject Crane;
    /// <summary>
    /// Replaced on the first frame by the object tagged CountDown, then hidden until the countdown
    /// coroutine shows it.
    /// </summary>
    public GameObject CountDown;
    public GameObject pausepanel;
    public GameObject controls;
    public GameObject QuickRaceWinPanel;
    public GameObject BetRaceWinPanel;
    public GameObject QuickRaceLossPanel;
    public GameObject BetRaceLossPanel;
    public GameObject quitpanel;
    public GameObject settingpanel;

    /// <summary>
    /// Sound prefabs are spawned as short-lived copies and destroyed after their clip length, so
    /// each one needs an AudioSource with a clip assigned.
    /// </summary>
    public GameObject ButtonPressSound;
    public GameObject ToggleSound;
    public GameObject SliderSound;
    public GameObject BoostPopup;
    public GameObject ComboPopup;
    public GameObject BunnyHuntedPopup;
    public GameObject BoostSound;
    public GameObject LoseSound;
    public GameObject WinSound;
    public GameObject ScoreCounterSound;
    public GameObject CountDownSound;
    public GameObject BGmusic;
    public GameObject speedParticle;
    /// <summary>
    /// MainCamera and DogsDemoCamera are both re-found by tag on the first frame; the demo camera
    /// shows first and SwitchCamera swaps them about 9 s later.
    /// </summary>
    public GameObject MainCamera;
    public GameObject DogsDemoCamera;
    public GameObject walkButton;


    /// <summary>
    /// Each Normal/Selected pair shows exactly one image, chosen from the "Controller" preference;
    /// Update reapplies this every frame, so the preference is the source of truth.
    /// </summary>
    public GameObject TiltNormal;
    public GameObject TouchNormal;

    public GameObject TiltSelected;
    public GameObject TouchSelected;

    public GameObject GamepadNormal;
    public GameObject GamepadSelected;

    /// <summary>
    /// Shown only while the Gamepad scheme is selected and activeCanvas is true; tilt and touch
    /// both hide it.
    /// </summary>
    public GameObject GamepadController;

    /// <summary>
    /// Empty objects whose positions are the slide destinations for the panels; Update moves each
    /// panel toward its Show or Hide target.
    /// </summary>
    public GameObject SettingPanalShowTarget;
    public GameObject SettingPanalHideTarget;

    public GameObject PausePanalShowTarget;
    public GameObject PausePanalHideTarget;

    public GameObject QuitPanalShowTarget;
    public GameObject QuitPanalHideTarget;

    /// <summary>
    /// Static, so it keeps its value across scene loads until Start resets it; pause sets it, and
    /// resume and restart clear it.
    /// </summary>
    public static bool paused;


    //texts
    public Text FPSCounterText;
    /// <summary>
    /// Race clock display, written every frame once StartTime is true.
    /// </summary>
    public Text Timer;
    public Text LevelScore;
    public Text BetPoints_Win;
    public Text BetPoints_Loss;
    public Text QuickWinPoints;
    public Text BetWinPoints;
    public Text LevelCoins;
    public Text QuickLossCoins;
    public Text QuickWinCoins;
    public Text BetLossCoins;
    public Text BetWinCoins;

    public Text QuickWinLevelScore;
    public Text QuickLossLevelScore;
    public Text BetWinLevelScore;
    public Text BetLossLevelScore;

    public Text QuickWinTotalCoins;
    public Text QuickLossTotalCoins;
    public Text BetWinTotalCoins;
    public Text BetLossTotalCoins;

    public Text QuickWinTotalScore;
    public Text QuickLossTotalScore;
    public Text BetWinTotalScore;
    public Text BetLossTotalScore;




    /// <summary>
    /// Makes sure the control overlay is turned on only once, the first frame after activeCanvas
    /// becomes true.
    /// </summary>
    private bool once;
    /// <summary>
    /// Guards the first-frame lane and camera setup in Update; it is set at the end of that block
    /// so the setup runs exactly once per scene load.
    /// </summary>
    private bool once1;

    /// <summary>
    /// Set 8 s after Start; gates the control overlay and the gamepad controller.
    /// </summary>
    private bool activeCanvas;

    /// <summary>
    /// Set 18 s after Start; the clock and the boost meter advance only after this.
    /// </summary>
    private bool StartTime;

    /// <summary>
    /// The booster cycles through four states: filling (fillBooster), full and waiting for BoostNow
    /// (both false), draining (useBooster), then a 5 s cooldown in BoosterDelay before filling
    /// again.
    /// </summary>
    private bool fillBooster;
    private bool useBooster;


    /// <summary>
    /// Each Show/Hide pair is read by Update with Show checked first, so handlers always set one
    /// flag true and the other false.
    /// </summary>
    private bool ShowSettingPanal;
    private bool HideSettingPanal;

    private bool ShowPausePanal;
    private bool HidePausePanal;

    private bool ShowQuitPanal;
    private bool HideQuitPanal;

    /// <summary>
    /// Static running total for this race, raised one point at a time by IncreaseScore and added to
    /// TotalScore by WinRace or LossRace.
    /// </summary>
    public static int score;

    //settings
    public Slider senstivity;
    /// <summary>
    /// The fill and drain steps test Booster.value for exactly 1 and exactly 0; this works because
    /// the slider clamps its value at its range ends.
    /// </summary>
    public Slider Booster;
    public Toggle simple;
    public Toggle good;
    public Toggle fantastic;
    public Toggle gamesound;
    public Toggle bgmusic;
    public Toggle AutoAttack;
    public Toggle ManualAttack;

    /// <summary>
    /// Made interactable when the meter fills and disabled again as soon as a boost is spent.
    /// </summary>
    public Button boostBtn;

    /// <summary>
    /// Accumulates scaled delta time, so it stops while timeScale is 0 during pauses and panels.
    /// </summary>
    private float GameTime;
    /// <summary>
    /// Stays 0 until the first Update reads "CurrentDogSpeed". SpawnersDelay reads it 13 s later,
    /// so by then it holds the stored speed.
    /// </summary>
    private float CurrentSpeed;

    /// <summary>
    /// Lane chosen at random on the first frame, in the range 0 to StartPoints.Length - 1. Every
    /// per-lane array must have at least that many entries.
    /// </summary>
    public int index;





    /// <summary>
    /// Coins collected in this race only; each coin pickup adds one.
    /// </summary>
    public int coins;
    /// <summary>
    /// Grows by 150 for each big bone; the reward code in this class does not fold it into score or
    /// coins.
    /// </summary>
    public int PickupPoints;

    /// <summary>
    /// Fixed coin bonus for winning a quick race; Start sets it to 50, which overrides any
    /// Inspector value.
    /// </summary>
    public int RaceWinReward;


    /// <summary>
    /// Spline movers per lane. Only the entry at index is slowed to a crawl on the first frame and
    /// sped up at 13 s.
    /// </summary>
    public splineMove[] CoinSpline;
    public splineMove[] PickupSpline;
    public splineMove[] HurdlesSpline;
    void Awake()
    {
       
    }
    // Use this for initialization
    void Start()
    {
        // timeScale is global and survives scene loads, and the result panels, pause and quit
        // panels set it to 0, so it is reset here along with the static pause flag and score.
        Time.timeScale = 1;
        controls.SetActive(false);
        GameTime = 0;
        paused = false;
        RaceWinReward = 50;
        score = 0;
        coins = 0;
        PickupPoints = 0;
        once = false;
        once1 = false;
        activeCanvas = false;
        StartTime = false;
        fillBooster = true;
        useBooster = false;

        counting = false;


        // These coroutines run side by side, each timed from this moment in scaled time: canvas at
        // 8 s, spline speeds at 13 s, countdown at 13.5 s, clock at 18 s, cabin hidden at 30 s.
        StartCoroutine(StartCountDown());
        StartCoroutine(SpawnersDelay());
        StartCoroutine(CanvasActivation());
        StartCoroutine(ActiveStartTime());
        StartCoroutine(DestroyDogsCabin());
        // Fires at 18 s, the same moment ActiveStartTime starts the clock.
        Invoke("PlayerCameraJump", 18);



    }

    /// <summary>
    /// Sets the "CameraJump" Animator parameter on the tag-found main camera and clears it again 3
    /// s later, so the camera needs an Animator with that bool.
    /// </summary>
    void PlayerCameraJump()
    {
        MainCamera.GetComponent<Animator>().SetBool("CameraJump", true);
        Invoke("CameraJumpFalse", 3);
    }
    void CameraJumpFalse()
    {
        MainCamera.GetComponent<Animator>().SetBool("CameraJump", false);
    }

    /// <summary>
    /// Hides the race cabin rather than destroying it. The tag lookup only finds active objects, so
    /// the cabin must still be active at 30 s.
    /// </summary>
    IEnumerator DestroyDogsCabin()
    {
        yield return new WaitForSeconds(30);
        DogsBox = GameObject.FindGameObjectWithTag("RaceCabin");
        DogsBox.SetActive(false);
    }

    IEnumerator ActiveStartTime()
    {
        yield return new WaitForSeconds(18);
        StartTime = true;
    }

    IEnumerator CanvasActivation()
    {
        yield return new WaitForSeconds(8);
        activeCanvas = true;
    }

    /// <summary>
    /// Raises the lane's splines from the 0.001 crawl set on the first frame to the dog speed plus
    /// a per-spline offset. For example, a speed of 7 gives 9 for coins, 10 for pickups and 11 for
    /// hurdles.
    /// </summary>
    IEnumerator SpawnersDelay()
    {
        yield return new WaitForSeconds(13);
        CoinSpline[index].ChangeSpeed(CurrentSpeed + 2);
        PickupSpline[index].ChangeSpeed(CurrentSpeed + 3);
        HurdlesSpline[index].ChangeSpeed(CurrentSpeed + 4);
    }




    /// <summary>
    /// Shows the countdown at 13.5 s and hides it at 18.5 s. The four beeps land at 13.7, 14.9,
    /// 16.1 and 17.3 s, with the last one just before the clock starts at 18 s.
    /// </summary>
    IEnumerator StartCountDown()
    {
        yield return new WaitForSeconds(13.5f);
        CountDown.SetActive(true);
        Invoke("HideCountDown", 5);
        yield return new WaitForSeconds(0.2f);
        // Each beep is its own spawned copy, destroyed once its clip has played out.
        GameObject count1 = Instantiate(CountDownSound, transform.position, transform.rotation);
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

    //sound
    void PlayButtonPressSound()
    {
        // Plays only when the "Sound" preference is exactly 1. GetInt returns 0 for a missing key,
        // so there is no sound until the preference has been set. The other Play*Sound methods
        // follow the same pattern.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject i = Instantiate(ButtonPressSound, transform.position, transform.rotation);
            Destroy(i, i.transform.GetComponent<AudioSource>().clip.length);

        }
    }
    void PlayToggleSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject i = Instantiate(ToggleSound, transform.position, transform.rotation);
            Destroy(i, i.transform.GetComponent<AudioSource>().clip.length);

        }
    }
    void PlaySliderSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject i = Instantiate(SliderSound, transform.position, transform.rotation);
            Destroy(i, i.transform.GetComponent<AudioSource>().clip.length);

        }
    }
    void PlayBoostSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject i = Instantiate(BoostSound, transform.position, transform.rotation);
            Destroy(i, i.transform.GetComponent<AudioSource>().clip.length);

        }
    }
    void PlayLoseSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject i = Instantiate(LoseSound, transform.position, transform.rotation);
            Destroy(i, i.transform.GetComponent<AudioSource>().clip.length);

        }
    }
    void PlayWinSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject i = Instantiate(WinSound, transform.position, transform.rotation);
            Destroy(i, i.transform.GetComponent<AudioSource>().clip.length);

        }
    }

    // Update is called once per frame
    void Update()
    {
        


        // Checked every frame; a bet-race loss subtracts the bet and can push the total below
        // zero. For example, a 10-coin total, a 30-coin bet and 5 coins earned gives -15, which
        // this resets to 0 on the next frame.
        if (PlayerPrefs.GetInt("TotalCoins") < 0)
        {
            PlayerPrefs.SetInt("TotalCoins", 0);
        }

        if (!once1)
        {
            // A missing key reads as 0, which matches no speed band below, so no finish marker or
            // spawn timing gets set.
            CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");

            // The integer overload of Random.Range excludes the upper bound, so the lane is in the
            // range 0 to Length - 1. Only lanes 0–3 have finish-marker branches below.
            index = Random.Range(0, StartPoints.Length);

            StartPoints[index].SetActive(true);
            DistancePoints[index].SetActive(true);

            if (index == 0)
            {

                // Speed bands are half-open, [6,7), [7,8) and [8,9), except the last, which
                // includes 10. A speed of 7.5, for example, selects element 1: coins and pickups
                // start at 20 s and repeat every 7 s, and hurdles at 19 s and every 6 s.
                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint1[0].SetActive(true);
                    // Faster bands get shorter spawn timings: coins and pickups start at 21, 20 or
                    // 19 s and repeat every 8, 7 or 6 s, and hurdles one second earlier each time.
                    // The 8–9 and 9–10 bands share the same timings.
                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;

                    // The lane's own dog and the static Winpoints on AIDogsRunning are given the
                    // same finish transform, so all racers head for one marker.
                    playerController[index].Winpoints = WinPoint1[0].transform;
                    AIDogsRunning.Winpoints = WinPoint1[0].transform;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint1[1].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;
                    playerController[index].Winpoints = WinPoint1[1].transform;
                    AIDogsRunning.Winpoints = WinPoint1[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint1[2].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint1[2].transform;
                    AIDogsRunning.Winpoints = WinPoint1[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint1[3].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint1[3].transform;
                    AIDogsRunning.Winpoints = WinPoint1[3].transform;
                }
            }
            else if (index == 1)
            {

                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint2[0].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;
                    playerController[index].Winpoints = WinPoint2[0].transform;
                    AIDogsRunning.Winpoints = WinPoint2[0].transform;
                    
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint2[1].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;
                    playerController[index].Winpoints = WinPoint2[1].transform;
                    AIDogsRunning.Winpoints = WinPoint2[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint2[2].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint2[2].transform;
                    AIDogsRunning.Winpoints = WinPoint2[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint2[3].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint2[3].transform;
                    AIDogsRunning.Winpoints = WinPoint2[3].transform;
                }
            }
            else if (index == 2)
            {

                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint3[0].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;

                    playerController[index].Winpoints = WinPoint3[0].transform;
                    AIDogsRunning.Winpoints = WinPoint3[0].transform;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint3[1].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;
                    playerController[index].Winpoints = WinPoint3[1].transform;
                    AIDogsRunning.Winpoints = WinPoint3[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint3[2].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint3[2].transform;
                    AIDogsRunning.Winpoints = WinPoint3[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint3[3].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint3[3].transform;
                    AIDogsRunning.Winpoints = WinPoint3[3].transform;
                }
            }
            else if (index == 3)
            {
               
                if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                {
                    WinPoint4[0].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 21;
                    ActiveSpawner.CoinSpawner_RepeatTime = 8;
                    ActiveSpawner.PickupSpawner_initialTime = 21;
                    ActiveSpawner.PickupSpawner_RepeatTime = 8;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 20;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 7;
                    playerController[index].Winpoints = WinPoint4[0].transform;
                    AIDogsRunning.Winpoints = WinPoint4[0].transform;
                }
                else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                {
                    WinPoint4[1].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 20;
                    ActiveSpawner.CoinSpawner_RepeatTime = 7;
                    ActiveSpawner.PickupSpawner_initialTime = 20;
                    ActiveSpawner.PickupSpawner_RepeatTime = 7;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 19;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 6;
                    playerController[index].Winpoints = WinPoint4[1].transform;
                    AIDogsRunning.Winpoints = WinPoint4[1].transform;
                }
                else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                {
                    WinPoint4[2].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint4[2].transform;
                    AIDogsRunning.Winpoints = WinPoint4[2].transform;
                }
                else if (CurrentSpeed >= 9 && CurrentSpeed <= 10)
                {
                    WinPoint4[3].SetActive(true);
                    ActiveSpawner.CoinSpawner_initialTime = 19;
                    ActiveSpawner.CoinSpawner_RepeatTime = 6;
                    ActiveSpawner.PickupSpawner_initialTime = 19;
                    ActiveSpawner.PickupSpawner_RepeatTime = 6;
                    HurdlesSpawner.HurdlesSpawnerInitialTime = 18;
                    HurdlesSpawner.HurdlesSpawnerRepeatTime = 5;
                    playerController[index].Winpoints = WinPoint4[3].transform;
                    AIDogsRunning.Winpoints = WinPoint4[3].transform;
                }
            }
           
            // These tag lookups overwrite the Inspector references and only find active objects,
            // so both must be active in the scene when the first frame runs.
            MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            CountDown = GameObject.FindGameObjectWithTag("CountDown");



            CountDown.SetActive(false);
            // With the main camera off, the demo camera is the one rendering until SwitchCamera
            // runs.
            MainCamera.SetActive(false);

            DogsDemoCamera = GameObject.FindGameObjectWithTag("DogsDemo");






            // Timed from the first Update rather than from Start, so the swap comes one frame
            // after the 8 s canvas timer would suggest plus about 1 s.
            Invoke("SwitchCamera", 9);

           






           
           
            
            
			
		
			// Both static speed fields on SRGGameController take the stored dog speed for this
			// race.
			SpeederRunGame.SRGGameController.moveSpeed = CurrentSpeed;
			SpeederRunGame.SRGGameController.tempSpeed = CurrentSpeed;
			// Slows the chosen lane's splines to a near stop until SpawnersDelay gives them real
			// speeds at 13 s; other lanes' splines are not touched.
			CoinSpline[index].ChangeSpeed(0.001f);
			PickupSpline[index].ChangeSpeed(0.001f);
			HurdlesSpline[index].ChangeSpeed(0.001f);
			
			// The banner is requested only when the device has a network route and
			// AdsManager.datePassed is true.
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				if (AdsManager.datePassed)
				{
					AdsManager.instance.isSmartBanner = false;
					AdsManager.instance.ShowBanner();
				}
			}
			
			once1 = true;
        }


        if (StartTime)
        {
            GameTime += Time.deltaTime;
            // For example, 75.437 s shows as 01:15.43: whole minutes, the whole seconds remaining, and
            // whole hundredths taken from GameTime*100 mod 100.
            float minutes = Mathf.Floor((int)GameTime / 60);
            float seconds = Mathf.Floor(GameTime % 60);
            float fractions = Mathf.Floor((GameTime * 100) % 100);
            Timer.text = string.Format("{00:00}:{01:00}.{02:00}", minutes, seconds, fractions);

            // Fills from 0 to 1 over 30 s (deltaTime / 30 per frame), and only while time runs at
            // normal speed. On reaching 1 it enables the boost button and stops filling until the
            // next cooldown ends.
            if (fillBooster)
            {
                if (Time.timeScale == 1)
                {
                    Booster.value += Time.deltaTime / 30;
                    if (Booster.value == 1)
                    {
                        boostBtn.interactable = true;
                        fillBooster = false;
                       
                    }
                }
               
            }

            // Drains the full meter over 8 s, matching the 8 s life of the speed particle. Once it
            // is empty, BoosterDelay waits 5 s before refilling, so a full boost cycle takes at
            // least 8 + 5 + 30 = 43 s.
            if (useBooster)
            {
                if (Time.timeScale == 1)
                {
                    Booster.value -= Time.deltaTime / 8;
                    if (Booster.value == 0)
                    {
                        StartCoroutine(BoosterDelay());
                        useBooster = false;
                      
                    }
                }
               
            }
        }




        // Every setting widget below is reset from PlayerPrefs every frame, so a value shows only
        // after its handler has stored it.
        senstivity.value = PlayerPrefs.GetFloat("Senstivity");
        // Stored values 2, 3 and 4 map to the simple, good and fantastic toggles and the same
        // quality level. Any other value, including the default 0, leaves the toggles and quality
        // level untouched.
        if (PlayerPrefs.GetInt("GameQuality") == 2)
        {
            simple.isOn = true;

            switch (PlayerPrefs.GetInt("GameQuality"))
            {
                case 2:
                    QualitySettings.SetQualityLevel(2);
                    break;
            }
        }
        else if (PlayerPrefs.GetInt("GameQuality") == 3)
        {
            good.isOn = true;

            switch (PlayerPrefs.GetInt("GameQuality"))
            {
                case 3:
                    QualitySettings.SetQualityLevel(3);
                    break;
            }
        }
        else if (PlayerPrefs.GetInt("GameQuality") == 4)
        {
            fantastic.isOn = true;

            switch (PlayerPrefs.GetInt("GameQuality"))
            {
                case 4:
                    QualitySettings.SetQualityLevel(4);
                    break;
            }
        }

        // Only 1 and 0 are handled; any other stored value leaves the toggle as it is.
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




        // A missing key reads as 0, so Manual is selected by default.
        if (PlayerPrefs.GetInt("AutoAttack") == 1)
        {
            AutoAttack.isOn = true;
        }
        else if (PlayerPrefs.GetInt("AutoAttack") == 0)
        {
            ManualAttack.isOn = true;
        }



        // The comparison is case-sensitive and must match the strings ChangeController stores:
        // "tilt" in lower case, then "Touch" and "Gamepad". Any other stored value changes nothing
        // here.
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
            // The gamepad controller appears only after the 8 s canvas delay, even when Gamepad is
            // already selected.
            if (activeCanvas)
            {
                GamepadController.SetActive(true);
            }
            
        }


        // Because once is never cleared, hiding the controls later (the result panels do) keeps
        // them hidden for the rest of the scene.
        if (activeCanvas && !once)
        {
            controls.SetActive(true);
            once = true;
        }

        LevelScore.text = score.ToString();
        LevelCoins.text = coins.ToString();

        // Every Escape press reopens the quit panel and freezes time, even over the pause panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitgame();
        }



        //panal animation
        if (ShowSettingPanal)
        {
            // The settings panel moves only while it is below its show target, and only while it
            // is above its hide target.
            if (settingpanel.transform.position.y < SettingPanalShowTarget.transform.position.y)
            {
                settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalShowTarget.transform.position, 150);

            }
        }
        else if (HideSettingPanal)
        {
            if (settingpanel.transform.position.y > SettingPanalHideTarget.transform.position.y)
            {
                settingpanel.transform.position = Vector3.MoveTowards(settingpanel.transform.position, SettingPanalHideTarget.transform.position, 150);
                // MoveTowards lands exactly on the target once within one step, so this exact y
                // comparison does fire, and the panel is then deactivated.
                if (settingpanel.transform.position.y == SettingPanalHideTarget.transform.position.y)
                {
                    settingpanel.SetActive(false);
                }
            }
        }

        if (ShowPausePanal)
        {
            pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalShowTarget.transform.position, 90);
        }
        else if (HidePausePanal)
        {
            pausepanel.transform.position = Vector3.MoveTowards(pausepanel.transform.position, PausePanalHideTarget.transform.position, 90);
            // Deactivates the pause panel once it reaches the hide target's height; it stays
            // active while still sliding.
            if (pausepanel.transform.position.y == PausePanalHideTarget.transform.position.y)
            {
                pausepanel.SetActive(false);
            }
        }

        if (ShowQuitPanal)
        {
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalShowTarget.transform.position, 120);
        }
        else if (HideQuitPanal)
        {
            quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position, QuitPanalHideTarget.transform.position, 120);

            // Same exact-height check as the pause panel; the quit panel turns off once its slide
            // finishes.
            if (quitpanel.transform.position.y == QuitPanalHideTarget.transform.position.y)
            {
                quitpanel.SetActive(false);
            }

        }

		//Pickup/Bones sound loop
		if (counting)
		{
            // Keeps the counter sound looping while any ShowIncreamentalText is counting. Pause,
            // rather than Stop, lets the next count resume the clip where it left off.
            if(!ScoreCounterSound.GetComponent<AudioSource>().isPlaying)
            {
                Debug.Log("Counting :" + counting);
                ScoreCounterSound.GetComponent<AudioSource>().Play();
            }
		}
		else if(ScoreCounterSound.GetComponent<AudioSource>().isPlaying)
		{
			ScoreCounterSound.GetComponent<AudioSource>().Pause();
		}
    }

    void SwitchCamera()
    {
        MainCamera.SetActive(true);




        DogsDemoCamera.SetActive(false);
    }

    void HideBoostPopup()
    {
        BoostPopup.SetActive(false);
    }


    //runing buttons

    //boost button pointer
    public void BoostNow()
    {
        // Works only when the meter is full. The popup is skipped if the combo or bunny popup is
        // already showing, so they never overlap.
        if (Booster.value >= 1)
        {
            PlayBoostSound();
            if (!ComboPopup.activeInHierarchy && !BunnyHuntedPopup.activeInHierarchy)
            {
                BoostPopup.SetActive(true);
                Invoke("HideBoostPopup", 2);
                
            }
            
            boostBtn.interactable = false;
            // Swaps the lane dog's boost visual in for its normal run visual and sets its
            // speedbooster flag.
            playerController[index].BosterSlow.gameObject.SetActive(true);
            playerController[index].RunSlow.gameObject.SetActive(false);
           
            
            playerController[index].speedbooster = true;
            // The particle is parented to the camera so it follows the view, and it is destroyed
            // after 8 s, the same time it takes the meter to drain.
            GameObject i = Instantiate(speedParticle, MainCamera.transform.position, MainCamera.transform.rotation);
            i.transform.SetParent(MainCamera.transform);
            Destroy(i, 8);
            // Starts the drain in Update; fillBooster is already false from when the meter filled,
            // so the two do not fight.
            useBooster = true;
            
            


        }
        
    }

    /// <summary>
    /// Cooldown between an empty meter and the next refill, counted in scaled time, so pauses
    /// lengthen it.
    /// </summary>
    IEnumerator BoosterDelay()
    {
        yield return new WaitForSeconds(5);
        fillBooster = true;
    }

    /// <summary>
    /// When opened over the pause panel, isPaused records this so no() can go back to the pause
    /// panel instead of resuming play. Time is frozen in both cases.
    /// </summary>
    public void quitgame()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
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
        walkButton.SetActive(false); 
       
        ShowQuitPanal = true;
        HideQuitPanal = false;
        Time.timeScale = 0;
        quitpanel.SetActive(true);
    }

    /// <summary>
    /// Application.Quit has no effect while running inside the Unity Editor.
    /// </summary>
    public void yes()
    {
        PlayButtonPressSound();
        Application.Quit();

    }

    /// <summary>
    /// Coming from the pause panel, it reopens that panel and leaves time frozen; otherwise it
    /// restores the walk button and normal time. Either way the quit panel slides away and Update
    /// hides it.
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
            walkButton.SetActive(true);
            
            ShowQuitPanal = false;
            HideQuitPanal = true;
            Time.timeScale = 1;
        }
        
        
       

    }

    /// <summary>
    /// Freezes time, blurs the main camera and slides the pause panel in. BackGroundMusic flips the
    /// music's play state, and resume(1) flips it back.
    /// </summary>
    public void pause()
    {
        PlaySliderSound();
        BackGroundMusic();
        Debug.Log("Interstitial Ad Pause");
        pausepanel.SetActive(true);
        walkButton.SetActive(false);
        paused = true;
        MainCamera.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;

        ShowPausePanal = true;
        HidePausePanal = false;

        Time.timeScale = 0;

    }
    

    /// <summary>
    /// A pure toggle: stopped music starts and playing music stops, without checking the "Music"
    /// preference. Calls therefore have to come in pairs to restore the original state.
    /// </summary>
    void BackGroundMusic()
    {
        Debug.Log("BG Music");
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
    /// Case 1 returns from the pause panel to the race and restores time and the banner. Case 2
    /// returns from settings to the pause panel and leaves timeScale at 0. Any other value does
    /// nothing.
    /// </summary>
    public void resume(int i)
    {
        switch (i)
        {
            case 1:
                {
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        if (AdsManager.datePassed)
                        {
                            AdsManager.instance.isSmartBanner = false;
                            AdsManager.instance.ShowBanner();
                        }
                    }
                    
                    PlaySliderSound();
                    BackGroundMusic();
                    paused = false;
                    

                    ShowPausePanal = false;
                    HidePausePanal = true;

                    walkButton.SetActive(true);
                    
             
                    MainCamera.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;
                    
                    Time.timeScale = 1;
                }
                break;

            case 2:
                {
                    
                    PlaySliderSound();
                    pausepanel.SetActive(true);
                    HideSettingPanal = true;
                    ShowSettingPanal = false;

                    ShowPausePanal = true;
                    HidePausePanal = false;
                    paused = false;
                }
                break;
        }
    }



    /// <summary>
    /// Loads the scene at build index 2. timeScale is reset first because it carries over into the
    /// loaded scene.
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
        paused = false;
        SceneManager.LoadScene(2);


    }

    /// <summary>
    /// Loads the scene at build index 0 with time back at normal speed; the ad is requested only
    /// when online and AdsManager.datePassed is true.
    /// </summary>
    public void mainmenu()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (AdsManager.datePassed)
            {
                AdsManager.instance.ShowAd(AdSets.AdSet4);
            }
        }
        Debug.Log("Interstitial Ad MainMenu");
        PlayButtonPressSound();
        ShowSettingPanal = false;
        HideSettingPanal = true;
        Time.timeScale = 1;
        SceneManager.LoadScene(0);


    }

    /// <summary>
    /// Loads the scene at build index 1 without any ad request.
    /// </summary>
    public void Upgrade()
    {
        Time.timeScale = 1;
        PlayButtonPressSound();

        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Opens the settings panel and slides the pause panel out. Time stays as it was, so when
    /// called from pause the game remains frozen.
    /// </summary>
    public void setting()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (AdsManager.datePassed)
            {
                AdsManager.instance.ShowAd(AdSets.AdSet1);
            }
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
    /// Stores the toggle state as 1 or 0; Update reads it back every frame, and the Play*Sound
    /// methods check it before each sound.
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
    /// Button 1 stores 1 (auto) and button 2 stores 0 (manual). Other values play the click but
    /// store nothing.
    /// </summary>
    public void AutoAttackToggle(int i)
    {
        PlayToggleSound();
        switch (i)
        {
            case 1:
                PlayerPrefs.SetInt("AutoAttack", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("AutoAttack", 0);
                break;
        }
    }

    /// <summary>
    /// Buttons 1–3 map to quality levels 2–4 and store the level, so Update keeps reapplying the
    /// choice.
    /// </summary>
    public void gameQuality(int i)
    {
        PlayToggleSound();
        switch (i)
        {
            case 1:
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("GameQuality", 2);
                break;
            case 2:
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("GameQuality", 3);
                break;
            case 3:
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("GameQuality", 4);
                break;
        }
    }

    /// <summary>
    /// Updates the selection images and stores the scheme. GamepadController itself is not touched
    /// here; Update shows or hides it from the stored string on the next frame.
    /// </summary>
    public void ChangeController(int i)
    {
        PlayButtonPressSound();
        switch (i)
        {
            case 1:
                TiltSelected.SetActive(true);
                TiltNormal.SetActive(false);

                TouchSelected.SetActive(false);
                TouchNormal.SetActive(true);

                GamepadNormal.SetActive(true);
                GamepadSelected.SetActive(false);

                PlayerPrefs.SetString("Controller", "tilt");
                break;
            case 2:
                TiltSelected.SetActive(false);
                TiltNormal.SetActive(true);

                TouchSelected.SetActive(true);
                TouchNormal.SetActive(false);

                GamepadNormal.SetActive(true);
                GamepadSelected.SetActive(false);
                PlayerPrefs.SetString("Controller", "Touch");
                break;
            case 3:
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

    /// <summary>
    /// Stores the slider's value; Update writes the stored value back into the slider every frame.
    /// </summary>
    public void ChangeSenstivity()
    {

        PlayerPrefs.SetFloat("Senstivity", senstivity.value);
    }

    /// <summary>
    /// The ad interstitial follows 3 s later and the music toggle 5 s later, both in scaled time.
    /// These Invokes fire before TimeScaleZero freezes time, about 15.25 s after this call.
    /// </summary>
    public void WinRace()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (AdsManager.datePassed)
            {
                AdsManager.instance.HideBanner();
               
            }
        }

        PlayWinSound();

        Invoke("BackGroundMusic", 5);

        Invoke("InterstitialAd", 3);
        
        // A quick-race win adds RaceWinReward plus the coins collected. A bet-race win adds five
        // times the bet plus coins, so a 20-coin bet with 12 coins collected adds 112.
        if(PlayerPrefs.GetString("GameType") == "QuickRace")
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + RaceWinReward + coins);
            

            // The short delay lets the win sound start before the panel opens.
            Invoke("ShowQuickRaceWinPanel", 0.25f);
        }
        else if(PlayerPrefs.GetString("GameType") == "BetRace")
        {
			PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + ((PlayerPrefs.GetInt("RaceBet") * 5) + coins));
            
            Invoke("ShowBetRaceWinPanel", 0.25f);
        }
       
        
       


    }

    void InterstitialAd()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable) 
        {
            AdsManager.instance.ShowAd(AdSets.AdSet1);
        }
        Debug.Log("Interstitial Ad");
    }

    /// <summary>
    /// The counts start 2 s after the panel opens, and time freezes 15 s after it opens.
    /// </summary>
    void ShowQuickRaceWinPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickRaceWinPanel.SetActive(true);

        Invoke("QuickWinTextIncreamentDelay", 2f);

       
        Invoke("TimeScaleZero", 15f);
    }

    /// <summary>
    /// Totals count up from their pre-race values, found by subtracting this race's gain from the
    /// stored total. For example, a stored 300 after a win of 50 + 12 counts from 238 to 300.
    /// </summary>
    void QuickWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, RaceWinReward, QuickWinPoints));
        StartCoroutine(ShowIncreamentalText(0, coins, QuickWinCoins));
        StartCoroutine(ShowIncreamentalText(0, score, QuickWinLevelScore));

        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - (RaceWinReward + coins), PlayerPrefs.GetInt("TotalCoins"), QuickWinTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickWinTotalScore));

    }

    void ShowBetRaceWinPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetRaceWinPanel.SetActive(true);

        Invoke("BetWinTextIncreamentDelay", 2f);
        
        Invoke("TimeScaleZero", 15f);
    }

    /// <summary>
    /// Shows the bet, its fivefold payout, coins and score, then counts the totals up from their
    /// values before this race's winnings.
    /// </summary>
    void BetWinTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Win));
        StartCoroutine(ShowIncreamentalText(0, (5 * PlayerPrefs.GetInt("RaceBet")), BetWinPoints));
        StartCoroutine(ShowIncreamentalText(0, coins, BetWinCoins));
        StartCoroutine(ShowIncreamentalText(0, score, BetWinLevelScore));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - ((5 * PlayerPrefs.GetInt("RaceBet")) + coins), PlayerPrefs.GetInt("TotalCoins"), BetWinTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetWinTotalScore));
    }

    /// <summary>
    /// A bet-race loss adds coins and subtracts the bet; a quick-race loss only adds coins. Score
    /// is banked in both cases, and any other GameType banks nothing and shows no panel.
    /// </summary>
    public void LossRace()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (AdsManager.datePassed)
            {
                AdsManager.instance.HideBanner();
               
            }
        }
        PlayLoseSound();

        Invoke("BackGroundMusic", 5);

        Invoke("InterstitialAd", 3);

        if (PlayerPrefs.GetString("GameType") == "BetRace")
        {
			PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins - PlayerPrefs.GetInt("RaceBet"));
            Invoke("ShowBetRaceLossPanel", 0.25f);
        }
        else if(PlayerPrefs.GetString("GameType") == "QuickRace")
        {
			PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
            Invoke("ShowQuickRaceLossPanel", 0.25f);
        }
       



    }

    /// <summary>
    /// Same timing as the win panels: counts at 2 s, time frozen at 15 s.
    /// </summary>
    void ShowQuickRaceLossPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        QuickRaceLossPanel.SetActive(true);

        Invoke("QuickLossTextIncreamentDelay", 2f);
        
        Invoke("TimeScaleZero", 15f);
    }

    void QuickLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, coins, QuickLossCoins));
        StartCoroutine(ShowIncreamentalText(0, score, QuickLossLevelScore));
        // TotalCoins is read when the count starts, 2.25 s after LossRace, so any negative total
        // has already been reset to 0 by Update.
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - coins, PlayerPrefs.GetInt("TotalCoins"), QuickLossTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), QuickLossTotalScore));
    }

    void ShowBetRaceLossPanel()
    {
        PlaySliderSound();
        controls.SetActive(false);
        BetRaceLossPanel.SetActive(true);

        Invoke("BetLossTextIncreamentDelay", 2f);

        
        Invoke("TimeScaleZero", 15f);
    }

    /// <summary>
    /// The total-coins count starts at the stored total minus coins, which is the pre-race total
    /// minus the bet, because the bet was already taken out.
    /// </summary>
    void BetLossTextIncreamentDelay()
    {
        StartCoroutine(ShowIncreamentalText(0, PlayerPrefs.GetInt("RaceBet"), BetPoints_Loss));
        StartCoroutine(ShowIncreamentalText(0, coins, BetLossCoins));
        StartCoroutine(ShowIncreamentalText(0, score, BetLossLevelScore));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalCoins") - coins, PlayerPrefs.GetInt("TotalCoins"), BetLossTotalCoins));
        StartCoroutine(ShowIncreamentalText(PlayerPrefs.GetInt("TotalScore") - score, PlayerPrefs.GetInt("TotalScore"), BetLossTotalScore));
    }
    //pickup
    public void PickupMethod(string s)
    {
        // Matching is exact and case-sensitive; an unrecognised string changes nothing. A coin
        // adds 1 coin and 5 score, a small bone adds 20 score, and a big bone adds 150 to
        // PickupPoints.
        if(s == "coin")
        {
            coins++;
            StartCoroutine(IncreaseScore(5));
          
        }
        else if(s == "smallbone")
        {
            StartCoroutine(IncreaseScore(20));
           
        }
        else if (s == "bigbone")
        {
            
            PickupPoints += 150;
        }
        
    }
    /// <summary>
    /// Shared by every running ShowIncreamentalText. One count finishing clears it, but any count
    /// still running sets it again on its next step, so the sound keeps going until the last count
    /// ends.
    /// </summary>
    bool counting;

    /// <summary>
    /// Adds the points one at a time. WaitForSeconds resumes on the first frame after 0.0075 s has
    /// passed, so at 60 fps each point takes about one frame and 20 points take about a third of a
    /// second. Overlapping calls each add their full amount.
    /// </summary>
    public IEnumerator IncreaseScore(int scr)
    {
      
       
        for(int i = 0; i < scr; i++)
        {
            
            yield return new WaitForSeconds(0.0075f);
            score += 1;
            
        }
        
        
    }

    /// <summary>
    /// Writes every integer from startVal to endVal inclusive, so 0 to 50 makes 51 updates. If
    /// startVal is greater than EndVal the loop never runs and the text is left as it was.
    /// </summary>
    IEnumerator ShowIncreamentalText(int startVal, int EndVal, Text ValToChange)
    {


     
      
        
		for(int i = startVal; i <= EndVal; i++)
		{
           
            // Waits in scaled time, so a count still running when TimeScaleZero fires stops
            // advancing. That happens at roughly 13 s of counting, about 780 steps at 60 fps.
            yield return new WaitForSeconds(0.0075f);
           
            ValToChange.text = i.ToString();
			counting = true;
			if(i == EndVal)
			{
				counting = false;
			}
		
			
		}
            
     


    }

    /// <summary>
    /// Called 15 s after a result panel opens; it stops the race and any scaled-time timers and
    /// coroutines still pending.
    /// </summary>
    public void TimeScaleZero()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// Set when the quit panel opens on top of the pause panel, and cleared by no() when it returns
    /// there.
    /// </summary>
    bool isPaused;
    //ControlPanlel
    public void RunFastPointerDown()
    {
        // Each Down/Up pair holds a flag on the current lane's dog only while the pointer is
        // pressed; releasing the button clears it.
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
