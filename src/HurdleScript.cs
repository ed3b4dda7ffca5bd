using UnityEngine;

/// <summary>
/// Trigger on a spawned hurdle: a dog that runs into it while not mid-jump (its Animator's
/// jumphigh unset) gets DogHittedToHurdle. The hurdle stays.
/// </summary>
public class HurdleScript : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
        {
            PlayerDogController player = GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();
            if (!player.SimpleDogAnim[player.currentDog].GetBool("jumphigh"))
            {
                player.DogHittedToHurdle();
            }
        }
        else if (col.gameObject.tag.StartsWith("dog"))
        {
            AIDogsRunning dog = col.GetComponentInParent<AIDogsRunning>();
            if (!dog.SimpleAIDogAnim.GetBool("jumphigh"))
            {
                dog.DogHittedToHurdle();
            }
        }
    }
}
