using UnityEngine;

/// <summary>
/// Trigger on a spawned coin, bone or cycle. The player's dog hands a coin or bone to the scene's
/// gameplay controller (tagged GameController) and takes a cycle itself; an AI dog takes a bone as
/// a booster and a cycle as a cycle booster. The item then goes; an AI dog leaves coins.
/// </summary>
public class PickupScript : MonoBehaviour
{
    // "coin", "smallbone", "bigbone" or "cycle".
    public string pickup;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PlayerDog" || col.gameObject.tag == "PlayerCycleDog")
        {
            if (pickup == "cycle")
            {
                GameObject.FindGameObjectWithTag("PlayerController").SendMessage("CycleSpeedBoosterMethod");
            }
            else
            {
                GameObject.FindGameObjectWithTag("GameController").SendMessage("PickupMethod", pickup);
            }
            Destroy(gameObject);
        }
        else if (col.gameObject.tag.StartsWith("dog") && pickup != "coin")
        {
            AIDogsRunning dog = col.GetComponentInParent<AIDogsRunning>();
            if (pickup == "cycle")
            {
                dog.CycleSpeedBoosterMethod();
            }
            else
            {
                dog.SpeedBoosterMethod();
            }
            Destroy(gameObject);
        }
    }
}
