/*
 * Drives one AI dog in the hunting and racing scenes. On its first Update it rolls a speed around
 * the saved CurrentDogSpeed, derives the booster and cycle speeds and starts the walk → fightIdle
 * → run chain. Until that chain sets AIDogrunNow, the dog eases toward RaceStartPoint. From then
 * on, each frame handles win and loss slowdown, the running sound, the rabbit chase and the
 * distance meter, plus the timed booster and cycle modes. Other objects call in through JumpNow,
 * DogHittedToHurdle, SpeedBoosterMethod, CycleSpeedBoosterMethod, AIDogWin and AIDogLoss, and
 * DistanceController advances the currentpointDog counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class AIDogsRunning : MonoBehaviour
{
    public GameObject deadRabbit,CycledeadRabbit;
    public GameObject RabbitTarget;
    public GameObject rabbit;
    public GameObject temp;
    public GameObject RaceStartPoint;
    public GameObject jumpSound;
    public GameObject SimpleAIDog, CycleAIDog,dog,particle;
    public NavMeshAgent agent;
    public Animator SimpleAIDogAnim, CycleDogAnim;
    public GameObject WinActionCamera, MainCamera;
    public float Dog1speed;
    public float Dog2speed;
    public float Dog3speed;
    public float Dog4speed;
    /// <summary>
    /// tempSpeed holds the base speed that is restored after jumps, hurdles and boosts.
    /// CurrentSpeed is the raw saved setting, and it selects the distance meter scale.
    /// </summary>
    public float cycleSpeed, boosterSpeed, CurrentSpeed,tempSpeed;
    public float RabbitDistance;
    public float distance, TotalDistance;
    /// <summary>
    /// gap is re-rolled by SetAttackGap to an integer from 1 to 49, and the mid-range attack fires
    /// only when it is 10.
    /// </summary>
    public float gap,gap1;
    public Slider distanceMeter;
    float cycletime, boostertime;
    bool RabbitDead, speedbooster,cycleDog;
    bool withInAttackRange=false;
    /// <summary>
    /// once allows a single jump sound per jump and is cleared again by resetSpeed.
    /// </summary>
    bool hittedToHurdle,jump,once;
    bool AIDogrunNow;
    /// <summary>
    /// once1 guards the first-frame setup, once2 guards the first distance measurement, and
    /// activeCanvas ends the drift toward the start point.
    /// </summary>
    bool once1,once2,activeCanvas;
    public bool win, loss;

    Scene activeScene;

    public Transform[] distancepoints;
    /// <summary>
    /// Static, so it is shared by every instance; the distance meter only updates while it
    /// references an object.
    /// </summary>
    public static Transform Winpoints;
    /// <summary>
    /// DistanceController increments these; each instance reads only the counter that matches its
    /// own tag.
    /// </summary>
    public int currentpointDog1, currentpointDog2, currentpointDog3, currentpointDog4, currentdistancepoint;
    Vector3 dogsPos;
    // Use this for initialization
    void Start()
    {
        // Resets the global time scale, which affects every object, to normal speed.
        Time.timeScale = 1;
        once1 = false;
        once = false;
        once2 = false;
        speedbooster = false;
        cycleDog = false;
        hittedToHurdle = false;
        jump = false;

    }

    // Update is called once per frame
    void Update()
    {
        // The setup runs once, on the first frame; activeScene must be set before walk starts,
        // because walk branches on it.
        if (once1 == false)
        {
            activeScene = SceneManager.GetActiveScene();
            currentpointDog1 = currentpointDog2 = currentpointDog3 = currentpointDog4 = 0;

            agent = GetComponent<NavMeshAgent>();
            
            withInAttackRange = false;
            win = false; loss = false;
            AIDogrunNow = false;
            activeCanvas = false;

            StartCoroutine(walk());

            //Assign Speed for Dogs
            if (gameObject.name == "AI1")
            {
                // Example: with a saved speed of 6.5, the roll lands in [6.4, 6.6]; at 6.5
                // exactly, cycleSpeed is 9.75 and boosterSpeed 8.125. A missing key reads as 0, so
                // the roll falls between -0.1 and 0.1.
                Dog1speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed") - 0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                agent.speed = Dog1speed;
                tempSpeed = Dog1speed;
                cycleSpeed = Dog1speed * 1.5f;
                boosterSpeed = Dog1speed * 1.25f;
                dog = GameObject.FindGameObjectWithTag("AIDog1Particle");
            }
            else if (gameObject.name == "AI2")
            {
                Dog2speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed") - 0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                agent.speed = Dog2speed;
                tempSpeed = Dog2speed;
                cycleSpeed = Dog2speed * 1.5f;
                boosterSpeed = Dog2speed * 1.25f;
                dog = GameObject.FindGameObjectWithTag("AIDog2Particle");
            }
            else if (gameObject.name == "AI3")
            {
                Dog3speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed")-0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                agent.speed = Dog3speed;
                tempSpeed = Dog3speed;
                cycleSpeed = Dog3speed * 1.5f;
                boosterSpeed = Dog3speed * 1.25f;
                dog = GameObject.FindGameObjectWithTag("AIDog3Particle");
            }
            else if (gameObject.name == "AI4")
            {
                Dog4speed = Random.Range(PlayerPrefs.GetFloat("CurrentDogSpeed") - 0.1f, PlayerPrefs.GetFloat("CurrentDogSpeed") + 0.1f);
                agent.speed = Dog4speed;
                tempSpeed = Dog4speed;
                cycleSpeed = Dog4speed * 1.5f;
                boosterSpeed = Dog4speed * 1.25f;
                dog = GameObject.FindGameObjectWithTag("AIDog4Particle");
            }
            // Values outside 6 to 10 match none of the meter formulas, so the meter is never set.
            CurrentSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");

            once1 = true;
        }

        // Loss stops the dog on every frame, and because tempSpeed is also zeroed, later speed
        // resets keep it at 0.
        if (loss == true)
        {
            agent.speed = 0;
            tempSpeed = 0;
            SimpleAIDogAnim.SetBool("run", false);
            SimpleAIDogAnim.SetBool("walk", true);
        }

        if (win == true)
        {
            // Slows by 0.1 per frame, not per second, until the speed reaches 2. The animation is
            // scaled to match: 4.0 out of a base of 6 plays at 0.667.
            if (agent.speed > 2)
            {
                agent.speed -=0.1f;
                SimpleAIDogAnim.speed = agent.speed / tempSpeed;
            }

            if (agent.speed <= 2)
            {
                SimpleAIDogAnim.speed = 1;
                SimpleAIDogAnim.SetBool("run", false);
                SimpleAIDogAnim.SetBool("walk", true);
            }
        }

        // The looping run sound plays only in plain running, which excludes the booster and cycle
        // modes because they clear AIDogrunNow. It pauses while time is stopped.
        if (AIDogrunNow == true && jump==false && win == false && loss == false)
        {
            if (!GetComponent<AudioSource>().isPlaying && Time.timeScale > 0 && PlayerPrefs.GetInt("Sound") == 1)
            {
                GetComponent<AudioSource>().Play();
            }
            else if (Time.timeScale == 0)
            {
                GetComponent<AudioSource>().Pause();
            }
        }

        else if (jump == true&&once==false)
        {
            once = true;
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                GameObject sound = Instantiate(jumpSound, transform.position, transform.rotation);
                // Destroys the spawned sound object once its clip has finished playing.
                Destroy(sound, sound.GetComponent<AudioSource>().clip.length);
            }
        }

  

        if (AIDogrunNow == true && win==false && loss == false)
        {
            SimpleAIDogAnim.SetBool("run", true);

            RabbitDistance = Vector3.Distance(transform.position, RabbitTarget.transform.position);

            if(activeScene.name == "GameplayHunting" || activeScene.name=="GameplayHuntingRace")
            {
                attackRabbit();
            }

            // The meter is updated in every scene except GameplayHunting, including
            // GameplayHuntingRace.
            if (activeScene.name != "GameplayHunting")
            {
                if (gameObject.tag == "dog1")
                {
                    currentdistancepoint = currentpointDog1;
                }
                else if (gameObject.tag == "dog2")
                {
                    currentdistancepoint = currentpointDog2;
                }
                else if (gameObject.tag == "dog3")
                {
                    currentdistancepoint = currentpointDog3;
                }
                else if (gameObject.tag == "dog4")
                {
                    currentdistancepoint = currentpointDog4;
                }

                // The first measurement makes TotalDistance the length from the dog's position to
                // checkpoint 0; this length serves as the first leg.
                if (once2 == false)
                {
                    dogsPos = gameObject.transform.position;
                    distance = (int)Vector3.Distance(distancepoints[currentdistancepoint].position, dogsPos);
                    TotalDistance = distance;
                    once2 = true;
                }


                dogsPos = gameObject.transform.position;
                if (Winpoints)
                {
                    distance = (int)Vector3.Distance(distancepoints[currentdistancepoint].position, dogsPos);
                    // For later legs, the leg length is the gap between the previous checkpoint
                    // and the current one. Both distances are truncated to whole units.
                    if (currentdistancepoint != 0)
                    {
                        TotalDistance = (int)Vector3.Distance(distancepoints[currentdistancepoint - 1].position, distancepoints[currentdistancepoint].position);
                    }

                    //for total 5 points
                    if (CurrentSpeed >= 6 && CurrentSpeed < 7)
                    {
                        // Each of the 5 legs is worth 0.2 of the meter. Example: at checkpoint 2,
                        // with a leg of 40 and 10 left, the value is 0.4 + 30/200 = 0.55.
                        distanceMeter.value = (0.2f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance*5));
                    }
                    //total points 8
                    else if (CurrentSpeed >= 7 && CurrentSpeed < 8)
                    {
                        distanceMeter.value = (0.125f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 8));
                    }
                    else if (CurrentSpeed >= 8 && CurrentSpeed < 9)
                    {
                        distanceMeter.value = (0.1f * currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 10));
                    }
                    else if (CurrentSpeed >= 9 && CurrentSpeed < 10)
                    {
                        // 0.0833 approximates 1/12, for 12 legs.
                        distanceMeter.value = (0.0833f* currentdistancepoint) + ((TotalDistance - distance) / (TotalDistance * 12));
                    }
                }

            }
        }

        else
        {
            if (activeCanvas == false)
            {
                // Until the start sequence shows the canvas, this moves the dog a small fraction
                // of the way toward RaceStartPoint each frame.
                transform.position = Vector3.Slerp(transform.position, RaceStartPoint.transform.position, 0.2f * Time.deltaTime);
            }
        }


        // Booster mode clears AIDogrunNow, so the main run block is skipped and this block does
        // the chase. The 10-second countdown from SpeedBoosterMethod then restores the base speed.
        if (speedbooster == true && win == false && loss == false)
        {
            agent.speed = boosterSpeed;
            SimpleAIDogAnim.SetBool("run", true);
            SimpleAIDogAnim.speed = 1.5f;
            RabbitDistance = Vector3.Distance(transform.position, RabbitTarget.transform.position);
            if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
            {
                attackRabbit();
            }
            boostertime -= Time.deltaTime;
            if (boostertime <= 0)
            {
                speedbooster = false;
                AIDogrunNow = true;
                agent.speed = tempSpeed;
                SimpleAIDogAnim.speed = 1;
            }
        }

        // Cycle mode runs at 1.5 times the base speed. When its 10 seconds are up, a particle is
        // spawned on the dog's anchor for 2 seconds and the plain model is swapped back in.
        if (cycleDog == true && win == false && loss==false)
        {
            agent.speed = cycleSpeed;

            RabbitDistance = Vector3.Distance(transform.position, RabbitTarget.transform.position);

            if (activeScene.name == "GameplayHunting"|| activeScene.name== "GameplayHuntingRace")
            {
                attackRabbit();
            }

            cycletime -= Time.deltaTime;
            if (cycletime <= 0)
            {
                GameObject ins = Instantiate(particle, dog.transform.position, Quaternion.identity);
                ins.transform.SetParent(dog.transform);
                Destroy(ins, 2);
                SimpleAIDog.SetActive(true);
                CycleAIDog.SetActive(false);
                cycleDog = false;
                AIDogrunNow = true;
                agent.speed = tempSpeed;
            }
        }
    }

    /// <summary>
    /// The wait is 13 seconds in any scene other than GameplayRacing and 8 seconds in it. Adding
    /// the two 5-second Invoke steps, running starts after 23 or 18 seconds.
    /// </summary>
    IEnumerator walk()
    {
        if (activeScene.name != "GameplayRacing")
        {
            Debug.Log(activeScene.name);
            yield return new WaitForSeconds(13);
            activeCanvas = true;
            SimpleAIDogAnim.SetBool("idle", true);
            Invoke("fightIdle", 5);
        }
        else
        {
            Debug.Log("Racing");
            yield return new WaitForSeconds(8);
            activeCanvas = true;
            SimpleAIDogAnim.SetBool("idle", true);
            Invoke("fightIdle", 5);
        }
    }

    public void fightIdle()
    {
        SimpleAIDogAnim.SetBool("idle", false);
        SimpleAIDogAnim.SetBool("fightidle", true);

        Invoke("run", 5);
    }

    public void run()
    {
        SimpleAIDogAnim.SetBool("fightidle", false);

        AIDogrunNow = true;


    }

    /// <summary>
    /// A RabbitHuntAIDog setting of 0 plays the attack and schedules attackToRun, 1 only clears the
    /// attack flags, and any other value does nothing.
    /// </summary>
    public void attack()
    {
        if (PlayerPrefs.GetInt("RabbitHuntAIDog") == 0)
        {
            if (cycleDog == true)
            {
                CycleDogAnim.SetBool("attack", true);
                Invoke("attackToRun", 0.45f);
            }
            else
            {
                SimpleAIDogAnim.SetBool("attackjump", true);
                Invoke("attackToRun", 0.2f);
            }
        }
        else if (PlayerPrefs.GetInt("RabbitHuntAIDog") == 1)
        {
            if (cycleDog == true)
            {
                CycleDogAnim.SetBool("attack", false);
            }
            else
            {
                SimpleAIDogAnim.SetBool("attackjump", false);
            }
        }
    }

    public void deadbody()
    {
        deadRabbit.SetActive(true);
        CycledeadRabbit.SetActive(true);
    }


    public void AIDogWin()
    {
        Debug.Log("AI dog win");
        win = true;

        WinActionCamera.SetActive(true);
        MainCamera.SetActive(false);
    }

    public void AIDogLoss()
    {
        Debug.Log("AI dog loss");
        loss = true;
    }

    void SwitchCamera()
    {

    }

    /// <summary>
    /// The rabbit must be within 7 units and still exist. Inside that range, RabbitTarget creeps
    /// toward the rabbit at 1 unit per second; outside it, RabbitTarget returns toward temp.
    /// </summary>
    void attackRabbit()
    {
        if(RabbitDistance <= 7 && rabbit)
        {
            withInAttackRange=true;
            RabbitTarget.transform.position = Vector3.MoveTowards(RabbitTarget.transform.position, rabbit.transform.position, 1*Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, rabbit.transform.rotation, 0.01f * Time.deltaTime);
            // A new SetAttackGap coroutine starts on every frame in range, and each one re-rolls
            // gap 5 seconds later.
            StartCoroutine(SetAttackGap());
            // At 1.5 units or closer, the dog always attacks; between 1.5 and 2 units, it attacks
            // only while gap is 10.
            if (RabbitDistance <= 1.5)
            {
                attack();
            }
            else if (RabbitDistance >1.5 && RabbitDistance<=2 && gap == 10)
            {
                attack();
            }
        }
        else
        {
            withInAttackRange=false;
            RabbitTarget.transform.position = Vector3.MoveTowards(RabbitTarget.transform.position, temp.transform.position, 1 * Time.deltaTime);
        }
    }
    /// <summary>
    /// Reached through SendMessage from AIDogsJumpIndicator. On the cycle model, the attack
    /// animation stands in for the jump; after 0.5 seconds, highJumpToRun clears it.
    /// </summary>
    void JumpNow()
    {
        jump = true;
        if (cycleDog == true)
        {
            CycleDogAnim.SetBool("attack", true);
        }
        else
        {
            SimpleAIDogAnim.SetBool("jumphigh", true);
        }
        Invoke("highJumpToRun", 0.5f);

    }

    public void DogHittedToHurdle()
    {
        hittedToHurdle = true;
        // Halves the current speed; after 1.5 seconds, walkToRun restores tempSpeed.
        agent.speed = agent.speed * 0.5f;
        SimpleAIDogAnim.SetBool("run", false);
        SimpleAIDogAnim.SetBool("walk", true);

        Invoke("walkToRun", 1.5f);
    }


    public void attackToRun()
    {
        if (cycleDog == true)
        {
            // Holds NotPerfectAttack for one second, and NotPerfectAttackFalse clears it.
            CycleDogAnim.SetBool("NotPerfectAttack", true);
            Invoke("NotPerfectAttackFalse", 1);
            CycleDogAnim.SetBool("attack", false);
        }
        else
        {
            SimpleAIDogAnim.SetBool("attackjump", false);
        }
    }

    void NotPerfectAttackFalse()
    {
        CycleDogAnim.SetBool("NotPerfectAttack", false);
    }

    void highJumpToRun()
    {
        resetSpeed();
        if (cycleDog == true)
        {
            CycleDogAnim.SetBool("attack", false);
        }
        else
        {
            SimpleAIDogAnim.SetBool("jumphigh", false);
        }
    }


    void walkToRun()
    {
        resetSpeed();
        SimpleAIDogAnim.SetBool("walk", false);
        SimpleAIDogAnim.SetBool("run", true);
    }

    IEnumerator SetAttackGap()
    {
        yield return new WaitForSeconds(5);
        gap = Random.Range(1, 50);
    }

    /// <summary>
    /// Booster and cycle modes reassign their own speed every frame, so restoring tempSpeed here
    /// lasts only during plain running.
    /// </summary>
    void resetSpeed()
    {
        once = false;
        jump = false;
        hittedToHurdle = false;
        agent.speed = tempSpeed;

    }

    public void SpeedBoosterMethod()
    {
        // The 10 seconds are counted down in Update.
        boostertime = 10;
        speedbooster = true;
        AIDogrunNow = false;

    }

    /// <summary>
    /// Ends the booster like the Update countdown does, but leaves agent.speed unchanged.
    /// </summary>
    void SpeedBoosterFalse()
    {
        speedbooster = false;
        AIDogrunNow = true;
    }

    public void CycleSpeedBoosterMethod()
    {
        cycletime = 10;
        SimpleAIDog.SetActive(false);
        CycleAIDog.SetActive(true);
        cycleDog = true;
        AIDogrunNow = false;


    }

    /// <summary>
    /// Ends cycle mode like the Update countdown does, but without the particle or the speed
    /// restore.
    /// </summary>
    void CycleSpeedBoosterFalse()
    {
        SimpleAIDog.SetActive(true);
        CycleAIDog.SetActive(false);
        cycleDog = false;
        AIDogrunNow = true;
    }
}
