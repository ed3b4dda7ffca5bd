/*
 * Sits on a trigger collider of the player dog and reports hits to the PlayerDogController found
 * by the "PlayerController" tag. When this collider overlaps another dog's collider that is ahead
 * of it on z, the dog slips, its speed drops to 1.5, and the stored dog speed is restored after 1
 * s. The once flag ignores further dog hits until 2 s after that, about 3 s in all. Wall enter and
 * exit events are always passed to the controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDogHitted : MonoBehaviour {
	public GameObject hitsound;
    public PlayerDogController player;
    bool once,hittedToWall;

	// Use this for initialization
	void Start () 
    {
        player = GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();
    }
	
	// Update is called once per frame
	void Update () {
	}
    void OnTriggerEnter(Collider col)
    {
        if (!once)
        {
            if (col.gameObject.tag == "dog2" || col.gameObject.tag == "dog3" || col.gameObject.tag == "dog4" || col.gameObject.tag == "dog1"
                || col.gameObject.tag == "dog1Cycle" || col.gameObject.tag == "dog2Cycle" || col.gameObject.tag == "dog3Cycle" || col.gameObject.tag == "dog4Cycle")
            {
                // The hit only counts when the other dog is further ahead along z, so only the dog
                // behind is slowed.
                if (gameObject.transform.position.z < col.gameObject.transform.position.z)
                {
                    player.HittedDog = true;
                    if (player.runfast)
                    {
                        player.runfast = false;
                    }
					if (PlayerPrefs.GetInt ("Sound") == 1) 
					{
						GameObject GO = Instantiate(hitsound, transform.position, transform.rotation);
						Destroy(GO, GO.transform.GetComponent<AudioSource>().clip.length);
					}
					gameObject.GetComponentInParent<Animator> ().SetBool ("slip", true);
					SpeederRunGame.SRGGameController.moveSpeed = 1.5f;
                    StartCoroutine(wait());
                    once = true;
                }
            }
        }

        if (col.gameObject.tag == "wall")
        {
            player.DogHittedToWall();
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "wall")
        {
            player.DogNotHittedToWall();
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        player.HittedDog = false;
        gameObject.GetComponentInParent<Animator>().SetBool("slip", false);
		// This restores the saved dog speed directly, not the controller's tempSpeed.
		SpeederRunGame.SRGGameController.moveSpeed = PlayerPrefs.GetFloat("CurrentDogSpeed");
        Invoke("ResetHitValue", 2f);
    }

	void ResetHitValue()
	{
		once = false;
	}
}
