/*
 * Runs the rabbit that the dogs chase. On the first Update it caches the scene, clears the two
 * catch flags in PlayerPrefs and holds the SWS spline mover at a near-zero speed. The idle
 * coroutine then releases it after a delay, and from then on Update paces it each frame by the
 * mean speed of the four active AI dogs. Outside the racing scene, a timed RabbitDownDrop shows
 * the visible rabbit first. In the two hunting scenes, a trigger contact from a dog's attack
 * collider ends the hunt: the catching dog is told, the popups are swapped, PlayerPrefs records
 * who caught it, and the rabbit destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
using UnityEngine.SceneManagement;

public class RabbitScript : MonoBehaviour
{
    /// <summary>
    /// RabitAnim1 gets the idle2 flag before the run starts; RabitAnim2 is enabled by
    /// RabbitDownDrop and gets the run flag while the rabbit moves.
    /// </summary>
    public Animator RabitAnim1;
    public Animator RabitAnim2;
        
    Scene    activeScene;
    public splineMove rabbitSpline;
    public float HuntingSpeed;
    public float RacingSpeed;
    public float HuntingRaceSpeed;

    /// <summary>
    /// Each array holds one candidate per dog slot, and the static ActiveAIDogs indices pick the
    /// one in play. Update reads an AIDogsRunning agent speed from each chosen object, so every
    /// selected entry needs that component.
    /// </summary>
    public GameObject[] enemy1;
    public GameObject[] enemy2;
    public GameObject[] enemy3;
    public GameObject[] enemy4;

    public GameObject playerDog;

    /// <summary>
    /// Mean of the four active AI dogs' agent speeds, recomputed every frame once the rabbit runs;
    /// it is zero until then.
    /// </summary>
    public float targetSpeed;
    public GameObject rabbitTarget;

    /// <summary>
    /// False until the first Update has run its one-time setup block, then true for the rest of the
    /// object's life.
    /// </summary>
    bool once;

    public GameObject DroppingRabbit;

   

    public GameObject BunnyHuntedPopup;

    public GameObject BoostPopup;
    /// <summary>
    /// Set to true only by idle after its delay; Update moves the rabbit only while it is true.
    /// </summary>
    bool RabitRunNow;
    public GameObject ComboPopup;

    public HuntingGameplayController HuntingGameplay;

    // Start is called before the first frame update
    void Start()
    {
        



        // WaitForSeconds and Invoke count scaled time, so a timeScale of 0 would stall the idle
        // delays and the RabbitDownDrop invoke indefinitely; setting it to 1 lets them elapse in
        // real seconds.
        Time.timeScale = 1;
        once = false;
    }

    /// <summary>
    /// Reached only by name through Invoke, so renaming it breaks the drop without a compile error.
    /// It hides the dropping object, enables the first SkinnedMeshRenderer found on this object or
    /// its children, and turns on RabitAnim2.
    /// </summary>
    void RabbitDownDrop()
    {
        DroppingRabbit.SetActive(false);
        gameObject.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
        RabitAnim2.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(!once)
        {
             // Must be cached before idle starts, because StartCoroutine runs idle up to its first
             // yield immediately and idle reads activeScene to choose its delays.
             activeScene = SceneManager.GetActiveScene();



            StartCoroutine(idle());

            RabitRunNow = false;
            targetSpeed = 0;
            // Both catch flags are cleared at the start of each hunt; OnTriggerEnter later sets
            // one to 1 to record whether an AI dog or the player dog made the catch.
            PlayerPrefs.SetInt("RabbitHuntPlayerDog", 0);
            PlayerPrefs.SetInt("RabbitHuntAIDog", 0);

            if (activeScene.name != "GameplayRacing")
            {
                // The 18 s delay against the 23 s idle path (3 + 20) makes the visible rabbit
                // appear 5 s before it starts to run. The racing scene skips the drop entirely.
                Invoke("RabbitDownDrop", 18);
            }
            // A tiny positive speed keeps the spline mover practically still until Update takes
            // over its pacing.
            rabbitSpline.ChangeSpeed(0.001F);
            once = true;
        }

        if(RabitRunNow == true)
        {
                // For example, agent speeds of 4, 5, 6 and 7 sum to 22, and 22 * 0.25 gives 5.5.
                targetSpeed = (enemy1[ActiveAIDogs.index1].GetComponent< AIDogsRunning > ().agent.speed + enemy2[ActiveAIDogs.index2].GetComponent< AIDogsRunning > ().agent.speed + enemy3[ActiveAIDogs.index3].GetComponent< AIDogsRunning > ().agent.speed + enemy4[ActiveAIDogs.index4].GetComponent< AIDogsRunning > ().agent.speed ) * 0.25f;

            // targetSpeed is applied as the per-frame step, in units for position and degrees for
            // rotation, with no deltaTime factor.
            transform.position = Vector3.MoveTowards(this.transform.position, rabbitTarget.transform.position, (targetSpeed));
            gameObject.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, rabbitTarget.transform.rotation, (targetSpeed));
           
            RabitAnim2.SetBool("run", true);

            // In GameplayHunting the spline runs one unit above the dogs' mean (6.5 in the example
            // above); the other two scenes use the mean itself, and any other scene leaves the
            // spline at 0.001.
            if (activeScene.name == "GameplayHunting")
            {
                rabbitSpline.ChangeSpeed(targetSpeed + 1);
            }
            else if (activeScene.name == "GameplayHuntingRace")
            {
                rabbitSpline.ChangeSpeed(targetSpeed);
            }


            else if (activeScene.name == "GameplayRacing")
            {
                rabbitSpline.ChangeSpeed(targetSpeed);
            }

        }


    }

    IEnumerator idle()
    {
        // The non-racing path sets idle2 after 3 s and releases the rabbit 20 s later, 23 s in
        // total; the racing path releases it after 17 s.
        if (activeScene.name != "GameplayRacing" )
        {
            yield return new WaitForSeconds(3.0f);
            RabitAnim1.SetBool("idle2", true);
            yield return new WaitForSeconds(20);
            RabitRunNow = true;
        }
        else
        {
            yield return new WaitForSeconds(17.0f);
            RabitRunNow = true;
        }

      
    }





	/// <summary>
	/// Only the two hunting scenes react, so every contact is ignored in GameplayRacing. The five
	/// tag checks are separate ifs, but a collider carries a single tag, so at most one block runs.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{


        if (activeScene.name == "GameplayHuntingRace")
        {
            if (collider.gameObject.tag == "AIDog1Attack")
            {

                // SendMessage looks up the method by name. With the default RequireReceiver
                // option, it logs an error if the chosen dog has no deadbody method.
                enemy1[ActiveAIDogs.index1].SendMessage("deadbody");

                // Records the AI catch in PlayerPrefs before the rabbit is destroyed.
                rabbitIsDead();

                // The boost and combo popups are hidden so that only the hunted popup is on
                // screen.
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                // The hide runs on the gameplay controller, so it outlives this rabbit, which is
                // destroyed right after.
                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                // Destroy takes effect at the end of the frame, so the rest of this call still
                // runs.
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "AIDog2Attack")
            {

                enemy2[ActiveAIDogs.index2].SendMessage("deadbody");
                rabbitIsDead();
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "AIDog3Attack")
            {
                enemy3[ActiveAIDogs.index3].SendMessage("deadbody");
                rabbitIsDead();
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "AIDog4Attack")
            {
                enemy4[ActiveAIDogs.index4].SendMessage("deadbody");
                rabbitIsDead();
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            // The player catch skips rabbitIsDead. RabbitHuntAIDog therefore stays 0 while
            // RabbitHuntPlayerDog becomes 1, which is how the two outcomes differ in PlayerPrefs.
            if (collider.gameObject.tag == "PlayerDogAttack")
            {

                playerDog.SendMessage("deadbody");
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                PlayerPrefs.SetInt("RabbitHuntPlayerDog", 1);
                Destroy(this.gameObject);
            }
        }
        else if(activeScene.name == "GameplayHunting")
        {
            if (collider.gameObject.tag == "AIDog1Attack")
            {

                enemy1[ActiveAIDogs.index1].SendMessage("deadbody");
                // In GameplayHunting, an AI catch also ends the round as a player loss through the
                // controller's LossRace.
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();

                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "AIDog2Attack")
            {

                enemy2[ActiveAIDogs.index2].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "AIDog3Attack")
            {
                enemy3[ActiveAIDogs.index3].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "AIDog4Attack")
            {
                enemy4[ActiveAIDogs.index4].SendMessage("deadbody");
                HuntingGameplay.SendMessage("LossRace");
                rabbitIsDead();
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                Destroy(this.gameObject);
            }

            if (collider.gameObject.tag == "PlayerDogAttack")
            {

                playerDog.SendMessage("deadbody");
                if (BoostPopup.activeInHierarchy == true)
                {
                    BoostPopup.SetActive(false);
                }
                if (ComboPopup.activeInHierarchy == true)
                {
                    ComboPopup.SetActive(false);
                }

                BunnyHuntedPopup.SetActive(true);
                HuntingGameplay.StartCoroutine(HideBunnyHuntedPopup());
                PlayerPrefs.SetInt("RabbitHuntPlayerDog", 1);
                // A player catch reports WinRace here. In GameplayHuntingRace neither message is
                // sent from this script; RaceWinController's finish trigger reports results in
                // that scene.
                HuntingGameplay.SendMessage("WinRace");
                Destroy(this.gameObject);
            }
        }
           
    }

    /// <summary>
    /// Started on HuntingGameplay; it waits 2 scaled seconds, then hides the popup.
    /// </summary>
    IEnumerator HideBunnyHuntedPopup()
    {
        yield return new WaitForSeconds(2);
        BunnyHuntedPopup.SetActive(false);
    }
  

    /// <summary>
    /// Sets only the AI-catch flag; nothing here resets it, as that happens in the first-Update
    /// setup.
    /// </summary>
    void rabbitIsDead()
    {
        
        PlayerPrefs.SetInt("RabbitHuntAIDog", 1);
    }
}
