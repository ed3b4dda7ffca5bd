/*
 * Runs the player's dog through a timed race or hunt. Start enables only the dog whose index is
 * stored under "CurrentDog". The first Update frame caches references, resets the flags, and
 * schedules the cabin doors, the walk → fightIdle → run chain and the start sounds, with delays
 * that depend on the scene. Once run sets runNow, each frame turns the state flags (normal, fast,
 * slow, booster, cycle, win) into SRGGameController.moveSpeed and animator speeds, and updates the
 * distance meter. Other scripts, such as PlayerDogHitted, set the public flags or call the public
 * hit, jump, win and loss methods, and the next frames read the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Utility;
using UnityEngine.SceneManagement;
using SpeederRunGame;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class PlayerDogController : MonoBehaviour {

	public Slider pickupStatus, distanceMeter;
	public  SRGGameController srgcontroller;
	public BoxCollider[] AutoForce, AutoForceCycle;
	public CapsuleCollider[] attackColliderSimpleDog, attackColliderCycleDog;
	private AudioSource audioSource;
    public GameObject[] dogs;
	public GameObject[] SimpleDogs, CycleDogs, deadRabbit, deadRabbitCycle;
	public Transform[] targets,distancepoints;
	public GameObject RabbitTarget;
	public GameObject RaceStartPoint;
	public GameObject ComboPopup,BoostPopup,BunnyHuntedPopup;
    public GameObject ComboSound, GameStartAnnouncmentSound, RunNowWistleSound, CrowdSound1, DogsGrowling,jumpsound, particle,dog;
	public GameObject WinActionCamera, MainCamera;
	public GameObject speedParticle, BoosterMain, DirectionalArrow;
	public Button RunSlow, CycleSlow, BosterSlow;
	public Animator[] SimpleDogAnim,CycleDogAnim;
	Animator CabinAnim;
	/// <summary>
	/// CurrentSpeed is the dog's base speed, read from PlayerPrefs. cycletime and boostertime are
	/// countdowns in seconds that restart at 8. The two animSpeed fields hold the animator speeds
	/// cached on the first frame.
	/// </summary>
	public float CurrentSpeed, RabbitDistance, cycletime, boostertime, animSpeedCycle, animSpeedSimple;
	[HideInInspector]
	public bool stopRunFast, stopRunSlow, normalrun, hittedToWall, speedbooster, cycleDog, runslow, cycleSlow, BoosterSlow, runfast, attacking, once1,once, activeCanvas, runNow;
    public bool HittedHurdle, HittedDog, jump, win, loss;
	public SmoothFollow smoothFollow;
    /// <summary>
    /// currentDog indexes every per-dog array (dogs, SimpleDogs, CycleDogs, colliders, animators,
    /// targets), so all of them must share one order and cover the same indices. currentpoint
    /// indexes distancepoints, and gap is the random roll written by SetAttackGap.
    /// </summary>
    public int currentDog,gap,currentpoint;
    Vector3 dogsPos;
    public Transform Winpoints;
    public float TotalDistance;
    public float distance;
	Scene activeScene;
	void Awake() {
	}
    void Start()
    {
        // WaitForSeconds and Invoke run on scaled time, so with a timeScale of 0 none of the intro
        // timers scheduled below would ever fire.
        Time.timeScale = 1;
        once = false;
        once1 = false;
		activeScene = SceneManager.GetActiveScene ();
		currentDog = PlayerPrefs.GetInt("CurrentDog");
        for (int i = 0; i < dogs.Length; i++)
        {
            if (i == currentDog)
            {
                dogs[i].SetActive(true);
            }
            else
            {
                dogs[i].SetActive(false);
            }
        }
		// The racing scene uses an intro 5 s shorter than the other scenes, so the arrow appears
		// at 19 s instead of 24 s. Every other intro delay in this class is shifted the same way.
		if (activeScene.name != "GameplayRacing")
		{
			Invoke("ActiveDirectionalArrow",24f);
		}
		else 
		{
			Invoke("ActiveDirectionalArrow",19f);
		}
    }
		

	/// <summary>
	/// Spawns a copy of the sound prefab and destroys it once its clip has finished, but only when
	/// the "Sound" preference is 1.
	/// </summary>
	void PlayComboSound()
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
            GameObject GO = Instantiate(ComboSound, transform.position, transform.rotation);
            Destroy(GO, GO.transform.GetComponent<AudioSource>().clip.length);
        }

    }
	void ActiveDirectionalArrow()
	{
		DirectionalArrow.SetActive (true);
	}
	/// <summary>
	/// CabinAnim is assigned on the first Update frame, so these door triggers depend on being
	/// invoked from that frame's schedule and not earlier.
	/// </summary>
	void OpenBackDoor()
	{
		CabinAnim.SetTrigger ("BackDoorOpen");
	}

	void CloseBackDoor()
	{
		CabinAnim.SetTrigger ("BackDoorClose");
	}
	void OpenRabbitDoor()
	{
		CabinAnim.SetTrigger ("OpenRabbitDoor");
	}
	void OpenFrontDoor()
	{
		CabinAnim.SetTrigger ("FrontDoorOpen");
	}
    void Update()
    {
		// With a gamepad, at most one slow button is hidden per frame, checked in the order run,
		// booster, cycle. If several are visible, hiding them takes several frames.
		if (PlayerPrefs.GetString ("Controller") == "Gamepad")
		{
			if (RunSlow.gameObject.activeInHierarchy) {
				RunSlow.gameObject.SetActive (false);
			} else if (BosterSlow.gameObject.activeInHierarchy) {
				BosterSlow.gameObject.SetActive (false);
			} else if (CycleSlow.gameObject.activeInHierarchy) {
				CycleSlow.gameObject.SetActive (false);
			}
		
		}

        // This one-time setup runs on the first Update and not in Start. It needs an object tagged
        // "RaceCabin" with an Animator, and it starts all the intro timers relative to this frame.
        if (!once1)
        {
            currentpoint = 0;
			CabinAnim = GameObject.FindGameObjectWithTag ("RaceCabin").GetComponent<Animator> ();
            // PlayerPrefs.GetFloat returns 0 when the key is missing. A speed of 0 matches none of
            // the distance-meter bands below, so the meter would never move.
            CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");
			smoothFollow.target = targets[currentDog];
			cycletime = 8f;
			boostertime = 8f;
            runslow = runfast = HittedHurdle = HittedDog = runNow = activeCanvas = speedbooster = cycleDog = jump = win = attacking =false;
            normalrun = true;
            hittedToWall = false;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            StartCoroutine(walk());
            StartCoroutine(PlayGameStartAnnouncmentSound());
            StartCoroutine(PlayRunNowWistleSound());
			// Outside the racing scene, the back door opens at 0.1 s, closes at 13 s, the rabbit
			// door opens at 17.9 s and the front door at 22.5 s. The racing scene moves the last
			// three 5 s earlier.
			if (activeScene.name != "GameplayRacing") 
			{
				Invoke ("OpenBackDoor", 0.1f);
				Invoke ("CloseBackDoor", 13f);
				Invoke ("OpenFrontDoor", 22.5f);
				Invoke ("OpenRabbitDoor", 17.9f);
			}
			else 
			{
				Invoke ("OpenBackDoor", 0.1f);
				Invoke ("CloseBackDoor", 8f);
				Invoke ("OpenFrontDoor", 17.5f);
				Invoke ("OpenRabbitDoor", 12.9f);
			}
			dog = GameObject.FindGameObjectWithTag ("Particle");
			// The base animator speeds are cached before the booster and cycle branches scale
			// them, so those branches always scale from the original value and never compound.
			animSpeedCycle = CycleDogAnim [currentDog].speed;
			animSpeedSimple = SimpleDogAnim [currentDog].speed;
			// These two hunt flags are cleared for the new round. Both the booster and cycle speed
			// rules and attack read them.
			PlayerPrefs.SetInt ("RabbitHuntPlayerDog", 0);
			PlayerPrefs.SetInt ("RabbitHuntAIDog", 0);
            once1 = true;
        }
			// While the dog is running and not jumping, its AudioSource is started when idle, but
			// only once Time.time passes 23 s. It is paused when the game is paused. Otherwise the
			// crowd volume follows the Music preference.
			if ((runfast || runslow || normalrun) && (!touchcontrolScript.jump && runNow && !jump && !win && !loss))
            {		
                if (!dogs[currentDog].GetComponent<AudioSource>().isPlaying && Time.timeScale > 0 && Time.time >23f &&  PlayerPrefs.GetInt("Sound") == 1)
                {
                    dogs[currentDog].GetComponent<AudioSource>().Play();
                }
                else if (Time.timeScale == 0)
                {
                    dogs[currentDog].GetComponent<AudioSource>().Pause();
                }
            }
            else
            {
				if (Time.timeScale > 0) 
				{
					if (PlayerPrefs.GetInt ("Music") == 1) 
					{
						CrowdSound1.GetComponent<AudioSource> ().volume = 0.07f;
					} else if (PlayerPrefs.GetInt ("Music") == 0) 
					{
						CrowdSound1.GetComponent<AudioSource> ().volume = 0.0f;
					}
				}
            }
            // Win or loss mutes the dog and the crowd every frame, overriding the volume set just
            // above.
            if (win || loss)
            {
                dogs[currentDog].GetComponent<AudioSource>().volume = 0;
                CrowdSound1.GetComponent<AudioSource>().volume = 0;
            }
			// Winning slows the dog gradually: each frame takes 0.1 from moveSpeed and 0.02 from
			// the animator speed. For example, from 8 it takes about 60 frames to reach 2. Then
			// the speed is clamped at 2 and the animator is set to speed 1 and the walk state.
			if (win) 
			{
				if (SRGGameController.moveSpeed > 2f) 
				{
					SRGGameController.moveSpeed -= 0.1f;
					SimpleDogAnim [currentDog].speed -= 0.02f;
				}
				Debug.Log ("Player Win" + SRGGameController.moveSpeed);
				if (SRGGameController.moveSpeed <= 2f) 
				{
					SRGGameController.moveSpeed = 2f;
					SimpleDogAnim [currentDog].speed = 1f;
					SimpleDogAnim [currentDog].SetBool ("run", false);
					SimpleDogAnim [currentDog].SetBool ("walk", true);
					Debug.Log ("Walk");
				} 
			}
            // This is the main running branch. It only runs after run() has set runNow, and it
            // stops once the race is won or lost.
            if (runNow && !win && !loss)
            {
				
				// The hunting scene has no distance meter, so this tracking is skipped there.
				if(activeScene.name != "GameplayHunting")
                {
                    // On the first running frame, the distance to the first point becomes
                    // TotalDistance, so segment 0 is measured from wherever the dog starts.
                    if (!once)
                    {
                        dogsPos = dogs[currentDog].transform.position;
                        distance = (int)Vector3.Distance(distancepoints[currentpoint].position, dogsPos);
                        TotalDistance = distance;
                        once = true;
                    }
                    dogsPos = dogs[currentDog].transform.position;
                    if (Winpoints)
                    {
                        distance = (int)Vector3.Distance(distancepoints[currentpoint].position, dogsPos);
                        // From the second segment on, the segment length is the distance between
                        // the previous point and the current one.
                        if (currentpoint != 0)
                        {
                            TotalDistance = (int)Vector3.Distance(distancepoints[currentpoint - 1].position, distancepoints[currentpoint].position);
                        }

                        // Each passed point adds a fixed share of the meter, and progress in the
                        // current segment adds up to one more share. In the 6–7 band, 5 segments
                        // at 0.2 each fill it. For example, currentpoint 2, TotalDistance 50 and
                        // distance 20 give 0.4 + 30/250 = 0.52. The other bands use 8, 10 and 12
                        // segments. A speed outside 6–10 leaves the meter unchanged.
                        if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                        {
                            distanceMeter.value = (20f/100f) * currentpoint + (TotalDistance - distance) / (TotalDistance*5);
                        }
                        else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                        {
                            distanceMeter.value = (12.5f/100f) * currentpoint + (TotalDistance - distance) / (TotalDistance * 8);
                        }
                        else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                        {
                            distanceMeter.value = (10f/100f) * currentpoint + (TotalDistance - distance) / (TotalDistance * 10);
                        }
                        else if (CurrentSpeed >= 9 && CurrentSpeed < 10)
                        {
                            distanceMeter.value = (8.33f/100f) * currentpoint + (TotalDistance - distance) / (TotalDistance * 12);
                        }
                      
                    }
                    if (currentpoint == 10)
                    {
                        distancepoints[3].gameObject.SetActive(false);
                        distancepoints[4].gameObject.SetActive(false);
                    }
                }
                // Plain running, with no other state active, resets the animator to 1.25 and
                // moveSpeed to the controller's tempSpeed.
                if (normalrun && !runfast && !runslow && !HittedHurdle && !HittedDog && !hittedToWall && !speedbooster && !cycleDog && !attacking)
                {
					SimpleDogAnim [currentDog].speed = 1.25f;
					resetSpeed();
                }
				// The booster enables the AutoForce collider. When the BoosterSlow bool (not the
				// BosterSlow button) is set, the dog moves at 0.7 × CurrentSpeed. Otherwise it
				// moves at 1.33 × CurrentSpeed with 1.5 × the animator speed. Outside the racing
				// scene, the speed is held at CurrentSpeed while the dog is within 3 units of a
				// rabbit that nobody has hunted yet. For example, a CurrentSpeed of 6 gives 4.2
				// slow and 7.98 boosted.
				if (speedbooster) 
				{
					Debug.Log ("SpeedBooster");
					MainCamera.GetComponent<Animator> ().SetBool ("SpeedFocus", true);
					AutoForce [currentDog].enabled = true;
					if (BoosterSlow) {
						SRGGameController.moveSpeed = CurrentSpeed * 0.7f;
						SimpleDogAnim [currentDog].speed = animSpeedSimple ;
					} else {
						SimpleDogAnim [currentDog].speed = animSpeedSimple * 1.5f;
						if (activeScene.name != "GameplayRacing") {
							if (RabbitDistance <= 3f && PlayerPrefs.GetInt ("RabbitHuntPlayerDog") == 0 && PlayerPrefs.GetInt ("RabbitHuntAIDog") == 0) {
								SRGGameController.moveSpeed = CurrentSpeed;
							} else {
								SRGGameController.moveSpeed = CurrentSpeed * 1.33f;
							}
						} else {
							SRGGameController.moveSpeed = CurrentSpeed * 1.33f;
						}
					}
					// After 8 s, the booster ends: the run button returns, the camera zooms out
					// and the zoom flag clears 1 s later, AutoForce is turned off and the timer is
					// reset.
					boostertime -= Time.deltaTime;
					if (boostertime <= 0) {
						BosterSlow.gameObject.SetActive (false);
						RunSlow.gameObject.SetActive (true);
						MainCamera.GetComponent<Animator> ().SetBool ("SpeedFocus", false);
						MainCamera.GetComponent<Animator> ().SetBool ("SpeedZoomOut", true);
						Invoke ("SpeedZoomOutFalse", 1.0f);
						AutoForce [currentDog].enabled = false;
						RunSlow.gameObject.SetActive (true);
						speedbooster = false;
						boostertime = 8f;
					}
				}
                    
                // Cycle mode follows the booster's rules but uses 1.5 × CurrentSpeed, or half
                // speed and half animator speed when cycleSlow is set.
                if (cycleDog)
                {
					AutoForceCycle [currentDog].enabled = true;
					if (cycleSlow) {
						SRGGameController.moveSpeed = CurrentSpeed/2;
						CycleDogAnim [currentDog].speed = animSpeedCycle/2 ;
					} else {
						CycleDogAnim [currentDog].speed = animSpeedCycle;
						if (activeScene.name != "GameplayRacing") {
							if (RabbitDistance <= 3f && PlayerPrefs.GetInt ("RabbitHuntPlayerDog") == 0 && PlayerPrefs.GetInt ("RabbitHuntAIDog") == 0) {
								SRGGameController.moveSpeed = CurrentSpeed;
							} else {
								SRGGameController.moveSpeed = CurrentSpeed * 1.5f;
							}
						} else {
							SRGGameController.moveSpeed = CurrentSpeed * 1.5f;
						}

					}
					cycletime -= Time.deltaTime;
					// Multiplying by 0.125 maps the 8 s countdown onto the 0–1 slider: 8 s gives
					// 1, 4 s gives 0.5 and 0 s gives 0.
					pickupStatus.value = cycletime * .125f;
                    // When the countdown ends, the simple dog model returns, a particle is
                    // parented to the object tagged "Particle" for 2 s, and the booster UI is
                    // shown again. cycletime is not reset here; CycleSpeedBoosterMethod resets it.
                    if(cycletime <=0)
                    {
						MainCamera.GetComponent<Animator> ().SetBool ("CycleFocus", false);
						MainCamera.GetComponent<Animator> ().SetBool ("CycleZoomOut", true);
						Invoke ("CycleZoomOutFalse", 1.0f);
						GameObject p = Instantiate (particle, dog.transform.position, Quaternion.identity);
						p.transform.SetParent (dog.transform);
						Destroy (p, 2f);					
						SimpleDogs [currentDog].SetActive (true);
                        CycleDogs[currentDog].SetActive(false);
						AutoForceCycle [currentDog].enabled = false;
						RunSlow.gameObject.SetActive (true);
						CycleSlow.gameObject.SetActive (false);
						pickupStatus.gameObject.SetActive (false);
						BoosterMain.GetComponent<Animator> ().SetTrigger ("Show");
                        cycleDog = false;
                    }
                }
				// runfast adds a random 0.1–0.5 each frame while moveSpeed is below 110% of
				// CurrentSpeed. The last step can therefore overshoot: with CurrentSpeed 8 the cap
				// is 8.8, but the speed can reach almost 9.3.
				if (runfast) 
				{
					normalrun = false;
					if (SRGGameController.moveSpeed < CurrentSpeed * 1.10f) {
						SRGGameController.moveSpeed += Random.Range (0.1f, 0.5f);
						SimpleDogAnim [currentDog].speed = 1.35f;
					} 
				} 
				// Slow running sets the speed to 3 every frame, so this overrides the booster and
				// cycle speeds set earlier in the same frame.
				if (runslow) {
					normalrun = false;
					SimpleDogAnim [currentDog].SetBool ("run", false);
					SimpleDogAnim [currentDog].SetBool ("walk", true);
					SRGGameController.moveSpeed = 3;
				}
				// normalrun comes back as soon as neither fast nor slow is set. Its speed reset
				// above then applies from the next frame.
				if (!runfast && !runslow) 
				{
					normalrun = true;
				}
				// In the hunting scenes, RabbitDistance is measured every frame. When the
				// "AutoAttack" preference is 1, attackRabbit also runs every frame.
				if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace") 
				{
					if (PlayerPrefs.GetInt ("AutoAttack") == 1) {
						RabbitDistance = Vector3.Distance (dogs [currentDog].transform.position, RabbitTarget.transform.position);
						attackRabbit ();
					} else {
						if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
						{
							RabbitDistance = Vector3.Distance(dogs[currentDog].transform.position, RabbitTarget.transform.position);
						}
					}
				}
            }
            else
            {
                // Until walk sets activeCanvas, the dog eases toward RaceStartPoint. Each frame
                // covers about 0.2 × deltaTime of the remaining distance.
                if (!activeCanvas)
                {
					dogs[currentDog].transform.position = Vector3.Slerp(dogs[currentDog].transform.position, RaceStartPoint.transform.position, 0.2f * Time.deltaTime);
                }
            }
    }
	void CycleZoomOutFalse()
	{	
		MainCamera.GetComponent<Animator> ().SetBool ("CycleZoomOut", false);
	}
	void SpeedZoomOutFalse()
	{	
		MainCamera.GetComponent<Animator> ().SetBool ("SpeedZoomOut", false);
	}
	/// <summary>
	/// A new SetAttackGap coroutine starts on every call, and each one re-rolls gap 5 s later.
	/// Within 1.5 units, the dog always attacks and its speed is restored to tempSpeed. Between 1.5
	/// and 2 units, it attacks only when gap is 10; Random.Range(1, 50) on ints returns 1–49, so
	/// that is a 1-in-49 roll.
	/// </summary>
	void attackRabbit()
	{
		StartCoroutine (SetAttackGap ());
		if (RabbitDistance <= 1.5F) 
		{
			SRGGameController.moveSpeed = SRGGameController.tempSpeed;
			attack ();
		} 
		else if (RabbitDistance > 1.5f && RabbitDistance <= 2.0f && gap == 10) 
		{
			attack ();
		} 
	}
	IEnumerator SetAttackGap()
	{
		yield return new WaitForSeconds (5f);
		gap = Random.Range (1, 50);
	}
	
	/// <summary>
	/// The dog attacks only while the "RabbitHuntPlayerDog" preference is 0. The attack collider
	/// and animation are cleared by attackToRun after 0.45 s on the cycle or 0.2 s on foot. Once
	/// the preference is 1, only the attack animation bools are cleared.
	/// </summary>
	public void attack()
	{	
		Debug.Log("Attack Now");
		if (PlayerPrefs.GetInt("RabbitHuntPlayerDog") == 0) {
			if (cycleDog) 
			{
				attackColliderCycleDog [currentDog].enabled = true;
				CycleDogAnim [currentDog].SetBool ("attack", true);
				Invoke ("attackToRun", 0.45f);
			}
			else 
			{
				attackColliderSimpleDog [currentDog].enabled = true;
				SimpleDogAnim [currentDog].SetBool ("attackjump", true);
				Invoke ("attackToRun", 0.2f);
			}
		}
		else if (PlayerPrefs.GetInt ("RabbitHuntPlayerDog") == 1)
		{
			if (cycleDog) 
			{
				CycleDogAnim [currentDog].SetBool ("attack", false);
			}
			else 
			{
				SimpleDogAnim [currentDog].SetBool ("attackjump", false);
			}
		}
	}
	/// <summary>
	/// This turns the attack collider back off. The cycle dog also plays "NotPerfectAttack" for 1
	/// s.
	/// </summary>
	public void attackToRun()
	{
		if (cycleDog) {
			
			attackColliderCycleDog [currentDog].enabled = false;
			CycleDogAnim [currentDog].SetBool ("NotPerfectAttack", true);
			Invoke ("NotPerfectAttackFalse", 1f);
			CycleDogAnim [currentDog].SetBool ("attack", false);
		} else {
			attackColliderSimpleDog [currentDog].enabled = false;
			SimpleDogAnim [currentDog].SetBool ("attackjump", false);
		}
	}
	void NotPerfectAttackFalse()
	{
		CycleDogAnim [currentDog].SetBool ("NotPerfectAttack", false);
	}

	IEnumerator PlayGameStartAnnouncmentSound()
	{
		yield return new WaitForSeconds(1f);
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			GameObject GO = Instantiate(GameStartAnnouncmentSound, transform.position, transform.rotation);
			Destroy(GO, GO.transform.GetComponent<AudioSource>().clip.length);
		}

	}
	/// <summary>
	/// 23 s (or 18 s in racing) matches walk + fightIdle + run: 13 + 5 + 5, or 8 + 5 + 5. So the
	/// whistle sounds as runNow becomes true.
	/// </summary>
	IEnumerator PlayRunNowWistleSound()
	{
		if (activeScene.name != "GameplayRacing")
		{
			yield return new WaitForSeconds(23f);
			if (PlayerPrefs.GetInt("Sound") == 1) {
				GameObject GO = Instantiate(RunNowWistleSound, transform.position, transform.rotation);
				Destroy(GO, GO.transform.GetComponent<AudioSource>().clip.length);
			}
		}
		else
		{
			yield return new WaitForSeconds(18f);
			if (PlayerPrefs.GetInt("Sound") == 1) {
				GameObject GO = Instantiate(RunNowWistleSound, transform.position,transform.rotation);
				Destroy(GO, GO.transform.GetComponent<AudioSource>().clip.length);
			}
		}

    }
	/// <summary>
	/// After the intro delay, the dog stops easing toward the start and goes idle. Then Invoke
	/// chains fightIdle 5 s later and run 5 s after that.
	/// </summary>
	IEnumerator walk()
	{
		if (activeScene.name != "GameplayRacing")
		{
			yield return new WaitForSeconds(13f);
			activeCanvas = true;
			SimpleDogAnim[currentDog].SetBool("idle", true);
			Invoke("fightIdle", 5f);
		}
		else
		{
			yield return new WaitForSeconds(8f);
			activeCanvas = true;
			SimpleDogAnim[currentDog].SetBool("idle", true);
			Invoke("fightIdle", 5f);
		}
	}
    /// <summary>
    /// The growl plays only when sound is on and the game is not paused. run() stops it 5 s later.
    /// </summary>
    public void fightIdle()
    {
		if (PlayerPrefs.GetInt("Sound") == 1 && Time.timeScale > 0)
        {
            DogsGrowling.GetComponent<AudioSource>().Play();
        }
        SimpleDogAnim[currentDog].SetBool("idle", false);
		SimpleDogAnim [currentDog].SetBool ("fightidle", true);
		Invoke ("run", 5f);
    }
    public void run()
    {
        DogsGrowling.GetComponent<AudioSource>().Stop();
		SimpleDogAnim [currentDog].SetBool ("fightidle", false);
        runNow = true;
    }
    /// <summary>
    /// SRGGameController.tempSpeed is the value restored after every slowdown handled in this
    /// class.
    /// </summary>
    public void resetSpeed()
    {
            SRGGameController.moveSpeed = SRGGameController.tempSpeed;
    }
    /// <summary>
    /// Hitting a hurdle halves the current speed (8 becomes 4) and switches to walking. runslow is
    /// cleared so its fixed speed of 3 does not override the halved speed. HittedHurdle blocks the
    /// normal-run reset until walkToRun runs 1.5 s later.
    /// </summary>
    public void DogHittedToHurdle()
    {
        HittedHurdle = true;
        if (runslow)
        {
            runslow = false;
        }
        SRGGameController.moveSpeed *= 0.5f;
        SimpleDogAnim[currentDog].SetBool("walk", true);
        SimpleDogAnim[currentDog].SetBool("run", false);
        Invoke("walkToRun", 1.5f);
    }
    /// <summary>
    /// hittedToWall blocks the normal-run reset, so the speed stays at 3 until DogNotHittedToWall
    /// clears it.
    /// </summary>
    public void DogHittedToWall()
    {
        hittedToWall = true;
        SimpleDogAnim[currentDog].SetBool("run", false);
        SimpleDogAnim[currentDog].SetBool("walk", true);
        SRGGameController.moveSpeed = 3;

    }
    public void DogNotHittedToWall()
    {
        hittedToWall = false;
        SimpleDogAnim[currentDog].SetBool("run", true);
        SimpleDogAnim[currentDog].SetBool("walk", false);
        resetSpeed();
    }
    public void walkToRun()
    {
        HittedHurdle = false;
        SimpleDogAnim[currentDog].SetBool("run", true);
        SimpleDogAnim[currentDog].SetBool("walk", false);
        resetSpeed();
    }
    public void deadbody()
    {
        deadRabbitCycle[currentDog].SetActive(true);
		deadRabbit [currentDog].SetActive (true);
    }

    void HideComboPopup()
    {
        ComboPopup.SetActive(false);
    }
    /// <summary>
    /// This starts cycle mode for 8 s. An active booster is ended by setting boostertime to 0, so
    /// the next Update runs the booster's expiry steps. The combo popup shows only when no boost or
    /// hunt popup is visible. The speed particle on the camera is destroyed after cycletime, which
    /// is 8 s.
    /// </summary>
    void CycleSpeedBoosterMethod()
    {
        PlayComboSound();
        if (!BoostPopup.activeInHierarchy && !BunnyHuntedPopup.activeInHierarchy)
        {
            ComboPopup.SetActive(true);
            Invoke("HideComboPopup", 2);
        }
        if(speedbooster)
        {
            boostertime = 0;
			MainCamera.GetComponent<Animator> ().SetBool ("SpeedFocus", false);
            BosterSlow.gameObject.SetActive(false);
        }
        Debug.Log("SpeedBooster");
        cycleDog = true;
        cycletime = 8f;
		MainCamera.GetComponent<Animator> ().SetBool ("CycleFocus", true);
		BoosterMain.GetComponent<Animator> ().SetTrigger ("Hide");
        pickupStatus.gameObject.SetActive(true);
        SimpleDogs[currentDog].SetActive(false);
        CycleDogs[currentDog].SetActive(true);
        StartCoroutine(IncreaseScore());
		GameObject p =Instantiate (speedParticle, MainCamera.transform.position, MainCamera.transform.rotation);
		p.transform.SetParent (MainCamera.transform);
		Destroy (p, cycletime);
        if (runslow)
        {
            runslow = false;
        }
        RunSlow.gameObject.SetActive(false);

        CycleSlow.gameObject.SetActive(true);
    }
    /// <summary>
    /// Adds 30 to both the racing and the hunting static scores, one point after each short wait.
    /// </summary>
    IEnumerator IncreaseScore()
    {
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.0075f);
            RacingGameplayController.score++;
            HuntingGameplayController.score++;
        }
    }
    /// <summary>
    /// The jumping animator is indexed by the stored "CurrentDog" preference, not by currentDog.
    /// jump keeps the running sound branch off until endhighJump runs 0.5 s later.
    /// </summary>
    public void JumpNow()
    {
        jump = true;
		SimpleDogAnim [PlayerPrefs.GetInt ("CurrentDog")].SetBool ("jumphigh", true);
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			GameObject GO = Instantiate (jumpsound, transform.position, transform.rotation);
			Destroy (GO, GO.transform.GetComponent<AudioSource> ().clip.length);
		}
		Invoke ("endhighJump", 0.5f);

    }
	void  endhighJump()
	{
		SimpleDogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("jumphigh", false);
		jump = false;
	}
    /// <summary>
    /// This switches to the win camera. Update then slows the dog to a walk.
    /// </summary>
    public void PlayerDogWin()
    {
		win = true;
		normalrun = false;
		WinActionCamera.SetActive (true);
		MainCamera.SetActive (false);
		SimpleDogAnim [currentDog].SetBool ("run",false);
    }
    /// <summary>
    /// Disables the speed controller and hides the player's dog.
    /// </summary>
    public void PlayerDogLoss()
    {
		Debug.Log ("Player dog loss");
		loss = true;
		srgcontroller.enabled = false;
		dogs [currentDog].SetActive (false);
		SimpleDogAnim [currentDog].SetBool ("run", false);
    }

}
