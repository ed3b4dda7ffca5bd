/*
 * Reads gamepad buttons each frame and forwards them to the player dog, or to the hunting or
 * racing controller chosen by the scene name. The scene is captured once in Start. The player
 * reference is looked up again every frame, and its booster and cycle flags decide which slow-run
 * variant an X press starts. An X release calls all three release methods, so the variant that was
 * started is the one that gets released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Maps gamepad buttons to actions of the player's dog. Each else-if chain handles at most one
/// button per frame, in the order A, B, X down, and then X up, Y, Button1.
/// </summary>
public class GamePadController : MonoBehaviour
{
    Scene activeScene;
    public RacingGameplayController racing;
    public HuntingGameplayController hunting;
    public PlayerDogController player;
    // Use this for initialization
    void Start()
    {
        activeScene = SceneManager.GetActiveScene();
    }

    // Update is called once per frame
    void Update()
    {
        // The lookup runs every frame.
        player = GameObject.FindGameObjectWithTag("PlayerController").GetComponent<PlayerDogController>();

        if (AButton())
        {
            // A jumps in every scene.
            player.JumpNow();
        }
        else if (BButton())
        {
            // B attacks only when AutoAttack is 0 and the scene is a hunting scene; otherwise the
            // press still ends this chain for the frame.
            if (PlayerPrefs.GetInt("AutoAttack") == 0 && (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace"))
            {
                hunting.attack();
            }
        }
        else if (XButton())
        {
            if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
            {
                // speedbooster is checked before cycleDog, so if both are set, the booster variant
                // is used.
                if (player.speedbooster == false && player.cycleDog == false)
                {
                    hunting.RunSlowPointerDown();
                }
                else if (player.speedbooster == true)
                {
                    hunting.RunBoosterSlowPointerDown();
                }
                else if (player.cycleDog == true)
                {
                    hunting.RunCycleSlowPointerDown();
                }
            }
            else if (activeScene.name == "GameplayRacing")
            {
                if (player.speedbooster == false && player.cycleDog == false)
                {
                    racing.RunSlowPointerDown();
                }
                else if (player.speedbooster == true)
                {
                    racing.RunBoosterSlowPointerDown();
                }
                else if (player.cycleDog == true)
                {
                    racing.RunCycleSlowPointerDown();
                }
            }
        }
        // Because Y and Button1 hang off this check, a Y or Button1 press in the same frame as an
        // X release is ignored.
        if (XbuttonUp())
        {
            if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
            {
                hunting.RunSlowPointerUp();
                hunting.RunBoosterSlowPointerUp();
                hunting.RunCycleSlowPointerUp();
            }
            else if (activeScene.name == "GameplayRacing")
            {
                racing.RunSlowPointerUp();
                racing.RunBoosterSlowPointerUp();
                racing.RunCycleSlowPointerUp();
            }
        }
        else if (YButton())
        {
            if (activeScene.name == "GameplayHunting" || activeScene.name == "GameplayHuntingRace")
            {
                hunting.BoostNow();
            }
            else if (activeScene.name == "GameplayRacing")
            {
                racing.BoostNow();
            }
        }
        else if (Button1())
        {
            // Button1 only writes a log line.
            Debug.Log("Pasued");
        }
    }

    public bool AButton()
    {
        // GetButtonDown is true only on the frame the named Input Manager button goes down.
        return Input.GetButtonDown("A_Button");
    }

    public bool BButton()
    {
        return Input.GetButtonDown("B_Button");
    }

    public bool XButton()
    {
        return Input.GetButtonDown("X_Button");
    }

    public bool XbuttonUp()
    {
        // GetButtonUp is true only on the frame the button is released.
        return Input.GetButtonUp("X_Button");
    }

    public bool YButton()
    {
        return Input.GetButtonDown("Y_Button");
    }

    public bool Button1()
    {
        return Input.GetButtonDown("Button1");
    }
}
