using UnityEngine;

/// <summary>
/// The on-screen jump control. A touch sets jump and makes the player's dog jump; jump is cleared
/// when the dog's jump ends, so PlayerDogController keeps the run sound off meanwhile.
/// </summary>
public class touchcontrolScript : MonoBehaviour
{
    public static bool jump;
    public PlayerDogController player;

    public void JumpNow()
    {
        jump = true;
        player.JumpNow();
    }

    void Update()
    {
        if (jump && !player.jump)
        {
            jump = false;
        }
    }
}
