/*
 * Counts checkpoint crossings for the distance meters. Each time a dog's collider enters this
 * trigger, the checkpoint counter of the owning dog goes up by one. The plain and cycle tags of
 * each dog feed the same counter, so a dog keeps its progress when its model swaps. Update looks
 * up the player controller and the four AI dogs again on every frame.
 */
using UnityEngine;

public class DistanceController : MonoBehaviour
{
    public PlayerDogController player;
    public AIDogsRunning AIDog1;
    public AIDogsRunning AIDog2;
    public AIDogsRunning AIDog3;
    public AIDogsRunning AIDog4;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        player = GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();
        AIDog1 = GameObject.Find("AI1").GetComponent<AIDogsRunning>();
        AIDog2 = GameObject.Find("AI2").GetComponent<AIDogsRunning>();
        AIDog3 = GameObject.Find("AI3").GetComponent<AIDogsRunning>();
        AIDog4 = GameObject.Find("AI4").GetComponent<AIDogsRunning>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PlayerDog")
        {
            // PlayerDogController reads currentpoint.
            player.currentpoint++;
        }

        if (col.gameObject.tag == "dog1")
        {
            // Each AI counter is incremented on that dog's own AIDogsRunning, which is the only
            // instance that reads the counter matching its tag.
            AIDog1.currentpointDog1++;
        }

        if (col.gameObject.tag == "dog2")
        {
            AIDog2.currentpointDog2++;
        }

        if (col.gameObject.tag == "dog3")
        {
            AIDog3.currentpointDog3++;
        }

        if (col.gameObject.tag == "dog4")
        {
            AIDog4.currentpointDog4++;
        }

        if (col.gameObject.tag == "PlayerCycleDog")
        {
            player.currentpoint++;
        }

        //Cycle
        if (col.gameObject.tag == "dog1Cycle")
        {
            AIDog1.currentpointDog1++;
        }

        if (col.gameObject.tag == "dog2Cycle")
        {
            AIDog2.currentpointDog2++;
        }

        if (col.gameObject.tag == "dog3Cycle")
        {
            AIDog3.currentpointDog3++;
        }

        if (col.gameObject.tag == "dog4Cycle")
        {
            AIDog4.currentpointDog4++;
        }
    }
}
