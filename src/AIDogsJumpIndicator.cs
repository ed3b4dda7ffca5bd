/*
 * Moves a trigger object back and forth between point2 and point1 and, when an AI dog's collider
 * enters it, makes the matching AI dog jump. Start finds the four dogs by the names "AI1" to
 * "AI4". Update ping-pongs the object after a two-second delay, except on an object named
 * "PerfectJump", which stays put. OnTriggerEnter maps the collider's tag to a dog and calls its
 * JumpNow through SendMessage.
 */
using UnityEngine;

public class AIDogsJumpIndicator : MonoBehaviour
{

    public GameObject dog1, dog2, dog3, dog4;
    public GameObject point1, point2;
    /// <summary>
    /// firstpoint starts true, so the first leg heads to point2; the two flags swap on each
    /// arrival.
    /// </summary>
    bool firstpoint, secondpoint;
    float colliderspeed;

    float delaytime;

    // Use this for initialization
    void Start()
    {
        delaytime = 0;
        firstpoint = true;

        dog1 = GameObject.Find("AI1");
        dog2 = GameObject.Find("AI2");
        dog3 = GameObject.Find("AI3");
        dog4 = GameObject.Find("AI4");
    }

    // Update is called once per frame
    void Update()
    {
        
            if (gameObject.name != "PerfectJump")
            {
            delaytime += Time.deltaTime;
            // The speed is re-rolled every frame, so it jitters between 2 and 4 units per second
            // within a leg.
            colliderspeed = Random.Range(2f, 4f);
            if (delaytime >= 2f)
            {

    
            if (firstpoint == true)
            {
                transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, colliderspeed * Time.deltaTime);
                // Exact equality works because MoveTowards returns the target itself once it is
                // within one step.
                if (transform.position == point2.transform.position)
                {
                    secondpoint = true;
                    firstpoint = false;
                }
            }
            else if (secondpoint == true)
            {
                transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, colliderspeed * Time.deltaTime);
                if (transform.position == point1.transform.position)
                {
                    firstpoint = true;
                    secondpoint = false;
                }
            }
          }
        }

    }

    void OnTriggerEnter(Collider dog)
    {
        // Only the four plain dog tags are matched; any other tag, including the cycle variants,
        // triggers nothing.
        if (dog.gameObject.tag == "dog1")
        {
            dog1.SendMessage("JumpNow");
        }
        else if (dog.gameObject.tag == "dog2")
        {
            dog2.SendMessage("JumpNow");
        }
        else if (dog.gameObject.tag == "dog3")
        {
            dog3.SendMessage("JumpNow");
        }
        else if (dog.gameObject.tag == "dog4")
        {
            dog4.SendMessage("JumpNow");
        }
    }
}
