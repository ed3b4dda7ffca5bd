/*
 * Handles two kinds of trigger volume, chosen by the object's name. One named SpawnerDestroy
 * clears spawners that reach it; any other acts as a finish line. The finish line sends the result
 * to the racing or hunting gameplay controller by scene name, and to the player and the four
 * active AI dogs by SendMessage, then destroys itself. Its position is republished each frame in
 * the static positn, and the directional arrow is looked up by tag 30 s after start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class RaceWinController : MonoBehaviour
{
    Scene activeScene;
    public RacingGameplayController playerdogRacing;
    public HuntingGameplayController playerdogHunting;

    public  AIDogsRunning[] AIDog1;
    public AIDogsRunning[] AIDog2;
    public AIDogsRunning[] AIDog3;
    public AIDogsRunning[] AIDog4;
    public PlayerDogController player;
    public GameObject DirectionalArrow;
    /// <summary>
    /// Static, so it is shared by every instance; if a scene holds several, the one whose Update
    /// runs last in a frame sets the value.
    /// </summary>
    public static Vector3 positn;
    // Start is called before the first frame update
    void Start()
    {
         activeScene = SceneManager.GetActiveScene();
        positn = this.transform.position;


        // Until this fires after 30 s, DirectionalArrow keeps whatever reference was assigned in
        // the inspector.
        Invoke("GetDirectionalArrow", 30);
    }
    void GetDirectionalArrow()
    {
        // Returns null if no active object carries the tag at that moment.
        DirectionalArrow = GameObject.FindGameObjectWithTag("DirectionalArrow");
    }

    // Update is called once per frame
    void Update()
    {
        positn = this.transform.position;
    }

    private void OnTriggerEnter(Collider col)
    {

        // The behaviour depends on the GameObject's name, so renaming the object in the scene
        // changes what it does.
        if (gameObject.name == "SpawnerDestroy")
        {
            if (col.gameObject.tag == "PickupSpawner")
            {
                Destroy(col.gameObject);
            }
            else if (col.gameObject.tag == "HurdleSpawner")
            {
                // The hurdle spawner is kept but frozen: spawning stops and its spline speed drops
                // to 0. Both components must be present on it.
                col.gameObject.GetComponent<HurdlesSpawner>().spawn = false;
                col.gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
                Destroy(DirectionalArrow);
            }
        }
        else
        {

           
                if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
                {

                    if (activeScene.name == "GameplayRacing")
                    {
                        // In any scene other than these three, no controller is told, but the dogs
                        // still receive their messages.
                        playerdogRacing.SendMessage("WinRace");
                    }
                    else if(activeScene.name == "GameplayHuntingRace" || activeScene.name == "GameplayHunting")
                    {
                        playerdogHunting.SendMessage("WinRace");
                    }
                    player.SendMessage("PlayerDogWin");
                    AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                    AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                    AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                    AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");

                    // Destroying the finish trigger stops later arrivals from reporting a second
                    // result once this frame ends.
                    Destroy(gameObject);
                }
                if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog2" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog4" ||
                       col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog2Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "dog4Cycle")
                {

                        if (activeScene.name == "GameplayRacing")
                        {
                            playerdogRacing.SendMessage("LossRace");
                        }
                        else if(activeScene.name == "GameplayHuntingRace" || activeScene.name == "GameplayHunting")
                        {
                            playerdogHunting.SendMessage("LossRace");
                        }

                    // Each dog's plain and Cycle tags map to the same slot. For example, dog3Cycle
                    // makes AIDog3[ActiveAIDogs.index3] the winner and the other three slots and
                    // the player the losers.
                    if (col.gameObject.tag == "dog1" || col.gameObject.tag == "dog1Cycle")
                    {
                        AIDog1[ActiveAIDogs.index1].SendMessage("AIDogWin");
                        AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                        AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                        AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                        player.SendMessage("PlayerDogLoss");
                    }
                    if (col.gameObject.tag == "dog2" || col.gameObject.tag == "dog2Cycle")
                    {
                        AIDog2[ActiveAIDogs.index2].SendMessage("AIDogWin");
                        AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                        AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                        AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                        player.SendMessage("PlayerDogLoss");
                    }
                    if (col.gameObject.tag == "dog3" || col.gameObject.tag == "dog3Cycle")
                    {
                        AIDog3[ActiveAIDogs.index3].SendMessage("AIDogWin");
                        AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                        AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                        AIDog4[ActiveAIDogs.index4].SendMessage("AIDogLoss");
                        player.SendMessage("PlayerDogLoss");
                    }
                    if (col.gameObject.tag == "dog4" || col.gameObject.tag == "dog4Cycle")
                    {
                        AIDog4[ActiveAIDogs.index4].SendMessage("AIDogWin");
                        AIDog1[ActiveAIDogs.index1].SendMessage("AIDogLoss");
                        AIDog2[ActiveAIDogs.index2].SendMessage("AIDogLoss");
                        AIDog3[ActiveAIDogs.index3].SendMessage("AIDogLoss");
                        player.SendMessage("PlayerDogLoss");
                    }

                    Destroy(gameObject);
                }
            
        }
    }


}
