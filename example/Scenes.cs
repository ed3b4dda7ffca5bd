// The five scenes of the build, laid out as the scene files would be. A track runs along +z from
// the cabin: the player's lane at x 0, the AI lanes at -1.5, 1.5, -3 and 3, a checkpoint every
// 70 units (at the default speed, long enough for the booster to fill and run out before the
// first finish) and the pickup spawners' end, SpawnerDestroy, at 980.
using System.Linq;
using SpeederRunGame;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Utility;

/// <summary>
/// Each public method builds one scene when the engine loads it: it makes a SceneBuild, adds the
/// scene's objects, lets Wire fill the scripts' fields by name, and points Host.ui and Host.touch
/// at the scene's scripts so typed commands reach them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// y -600 is under the -500 line Host.ShowObject uses, so a panel moved here stays active but
    /// show leaves it out.
    /// </summary>
    static readonly Vector3 Below = new Vector3(0, -600, 0);
    /// <summary>
    /// Lane n uses LaneX[n - 1], so AI1 runs at x -1.5 and AI4 at x 3.
    /// </summary>
    static readonly float[] LaneX = { -1.5f, 1.5f, -3f, 3f };
    /// <summary>
    /// Both dogs of a lane share the name AIn, and SceneBuild's lookup keeps only the first object
    /// of a name. ActiveAIDogs later leaves one dog of each lane active.
    /// </summary>
    const int DogsPerLane = 2;

    /// <summary>
    /// Appended after "; " to each scene's layout, so these names become children of settingpanel
    /// when Ui builds them.
    /// </summary>
    const string Settings = "settingpanel: gamesound bgmusic simple good fantastic AutoAttack ManualAttack senstivity " +
        "TiltNormal TiltSelected TouchNormal TouchSelected GamepadNormal GamepadSelected";
    /// <summary>
    /// The leading space keeps the last name of a scene's hidden list apart from settingpanel when
    /// the strings are joined: "...ComingSoonPopup" + " settingpanel" gives two words.
    /// </summary>
    const string SettingsHidden = " settingpanel quitpanel TiltNormal TouchSelected GamepadSelected";
    /// <summary>
    /// One toggle of each Host toggle group starts on (simple for quality, ManualAttack for
    /// attack), plus both sound toggles.
    /// </summary>
    const string SettingsOn = "gamesound bgmusic simple ManualAttack";

    /// <summary>
    /// A point on the ground (y 0) at lane x and track distance z.
    /// </summary>
    static Vector3 At(float x, float z) { return new Vector3(x, 0, z); }

    public static void MainMenu()
    {
        // Each bet list sits inside its module, and every image, module, bet list and popup starts
        // inactive.
        SceneBuild b = new SceneBuild(
            "mainmenu: GameTitle DefaultImage RacingImage HuntingImage HuntingRaceImage RacingModule HuntingModule HuntingRaceModule PlayButton; " +
            "RacingModule: RacingBets; HuntingModule: HuntingBets; HuntingRaceModule: HuntingRaceBets; loadingpanel: LoadingRabbit; " + Settings,
            "totalScoreiPad totalCoinsiPad totalScoreiPhone totalCoinsiPhone RacingImage HuntingImage HuntingRaceImage RacingModule HuntingModule " +
            "HuntingRaceModule RacingBets HuntingBets HuntingRaceBets PlayButton loadingpanel BetPopup ComingSoonPopup" + SettingsHidden,
            SettingsOn);
        // Common runs before Wire, so the camera, slide targets and sounds already exist by name
        // when the menu script's fields are filled.
        Common(b);
        // Wire builds objects only for GameObject and the four widget types. Building these popups
        // here first means a field of that name finds the object, or its Animator, by name.
        foreach (string popup in new[] { "settingpanel", "BetPopup", "ComingSoonPopup" })
        {
            b.Ui(popup, typeof(GameObject)).AddComponent<Animator>();
        }
        GameObject menu = b.Obj("MainMenu", Vector3.zero);
        // The menu's own AudioSource is playing from the first frame.
        menu.AddComponent<AudioSource>().Play();
        // Wire runs last so every named object exists. Host then sends press and the default
        // commands to MainMenuScript's public methods.
        Host.ui = b.Wire(menu.AddComponent<MainMenuScript>());
        // The menu has no touch control, so Host's jump command does nothing here.
        Host.touch = null;
    }

    /// <summary>The upgrade scene's scripts are not in this project: it is empty.</summary>
    public static void Upgrade()
    {
        // With no UI script, Host.Call finds no method and prints "no button" for every command.
        Host.ui = null;
        Host.touch = null;
    }

    /// <summary>Camera, slide targets, sliding panels and sounds that every scene with a menu has.</summary>
    static void Common(SceneBuild b)
    {
        // The camera gets the MainCamera tag. Player later hands its SmoothFollow to the player
        // controller, and the Blur starts disabled.
        GameObject camera = b.Obj("MainCamera", At(0, -10), null, "MainCamera");
        camera.AddComponent<Blur>().enabled = false;
        camera.AddComponent<Animator>();
        camera.AddComponent<SmoothFollow>();
        // Each sliding panel gets a show target at the origin and a hide target at Below, so a
        // panel slid to its hide target drops out of show's output.
        foreach (string panel in new[] { "Setting", "Pause", "Quit" })
        {
            b.Obj(panel + "PanalShowTarget", Vector3.zero);
            b.Obj(panel + "PanalHideTarget", Below);
        }
        // quitpanel is both inactive at start and parked below the screen.
        b.Ui("quitpanel", typeof(GameObject)).transform.position = Below;
        // The sensitivity slider starts halfway. Host's slide command sets it, then calls
        // ChangeSenstivity.
        b.Ui("senstivity", typeof(Slider)).GetComponent<Slider>().value = 0.5f;
        // Names are matched by exact case, so jumpsound and jumpSound each get their own
        // half-second sound object.
        foreach (string sound in new[] { "ButtonPressSound", "SliderSound", "ToggleSound", "BoostSound", "LoseSound", "WinSound", "ScoreCounterSound",
            "CountDownSound", "BGmusic", "ComboSound", "GameStartAnnouncmentSound", "RunNowWistleSound", "CrowdSound1", "DogsGrowling", "jumpsound",
            "jumpSound", "hitsound" })
        {
            b.Sound(sound);
        }
    }

    /// <summary>The panel a result text sits in: QuickWinCoins in QuickRaceWinPanel (racing) or QuickWinPanel (hunting).</summary>
    static string ResultPanel(string name, bool racing)
    {
        // For example, "BetLossCoins" has kind Loss. Racing gives "BetRaceLossPanel", and the
        // hunts give "BetLossPanel".
        string kind = name.Contains("WellPlayed") ? "WellPlayed" : name.Contains("Win") ? "Win" : name.Contains("Loss") ? "Loss" : null;
        // Panels themselves, names with no kind and names not starting Quick or Bet get no panel
        // and go on the canvas. Otherwise "QuickWinPanel" would be placed inside itself.
        if (kind == null || name.EndsWith("Panel") || !(name.StartsWith("Quick") || name.StartsWith("Bet")))
        {
            return null;
        }
        return (name.StartsWith("Quick") ? "Quick" : "Bet") + (racing ? "Race" : "") + kind + "Panel";
    }

    /// <summary>Scene 2 GameplayRacing, 3 GameplayHunting or 4 GameplayHuntingRace.</summary>
    public static void Gameplay(int scene)
    {
        // Scene 4 is neither racing nor hunt. It gets the finishes and coin spawner like racing,
        // but the hunting controller, crane and hidden rabbit body like a hunt.
        bool racing = scene == 2, hunt = scene == 3;
        // The HUD sits in the controls panel, which starts inactive. Result texts the layout does
        // not name are placed by ResultPanel.
        SceneBuild b = new SceneBuild(
            "controls: Timer LevelScore LevelCoins FPSCounterText Booster boostBtn walkButton attackButton RunSlow CycleSlow BosterSlow " +
            "pickupStatus distanceMeter BoosterMain touchcontrol AI1Meter AI2Meter AI3Meter AI4Meter; attackButton: autoattackbtn; " + Settings,
            "controls pausepanel QuickRaceWinPanel BetRaceWinPanel QuickRaceLossPanel BetRaceLossPanel QuickWinPanel BetWinPanel QuickLossPanel BetLossPanel " +
            "QuickWellPlayedPanel BetWellPlayedPanel QuickBunnyHunted BetBunnyHunted QuickRaceCompleted BetRaceCompleted BoostPopup ComboPopup " +
            "BunnyHuntedPopup GamepadController CycleSlow BosterSlow pickupStatus" + SettingsHidden,
            SettingsOn, name => ResultPanel(name, racing));
        Common(b);
        // The settings and pause panels start active but parked below the screen, so show skips
        // them.
        b.Ui("settingpanel", typeof(GameObject)).transform.position = Below;
        b.Ui("pausepanel", typeof(GameObject)).transform.position = Below;
        b.Ui("CountDown", typeof(GameObject)).tag = "CountDown";
        b.Ui("BoosterMain", typeof(GameObject)).AddComponent<Animator>();
        // The boost button starts not interactable, which show prints as "(disabled)".
        b.Ui("boostBtn", typeof(Button)).GetComponent<Button>().interactable = false;
        // Background music comes from Common's BGmusic sound and plays from the start.
        b["BGmusic"].GetComponent<AudioSource>().Play();
        b.Obj("DogsDemoCamera", At(0, -5), null, "DogsDemo");
        b.Obj("WinActionCamera", Vector3.zero, null, "Untagged", false);
        // The crane camera and crane are active only outside the racing scene.
        b.Obj("CraneCamera", At(0, -5), null, "CraneCamera", !racing);
        b.Obj("Crane", At(0, 5), null, "Crane", !racing);
        b.Obj("DirectionalArrow", Vector3.zero, null, "DirectionalArrow", false);
        // The cabin's Animator. CabinDoor reads its FrontDoorOpen bool to hold the dogs in.
        b.Obj<Animator>("DogsBox", Vector3.zero, null, "RaceCabin");
        foreach (string prefab in new[] { "speedParticle", "particle" })
        {
            Engine.MakePrefab(b.Obj(prefab, Vector3.zero));
        }
        // The order counts: items[0] (coin) feeds the coin spawner and the other three feed the
        // pickup spawner through Skip(1).
        GameObject[] items = new[] { "coin", "smallbone", "bigbone", "cycle" }.Select(pickup =>
        {
            GameObject item = Engine.MakePrefab(b.Box(pickup, Vector3.zero, new Vector3(1, 1, 1)));
            item.AddComponent<PickupScript>().pickup = pickup;
            return item;
        }).ToArray();
        // Ten units wide, from x -5 to 5, so one hurdle crosses the player's lane and all four AI
        // lanes.
        GameObject hurdle = Engine.MakePrefab(b.Box("hurdle", Vector3.zero, new Vector3(10, 1, 0.5f)));
        hurdle.AddComponent<HurdleScript>();

        // Track markers, checkpoints and the finish line of each speed band.
        GameObject[] StartPoint = { b.Obj("StartPoint", Vector3.zero, null, "Untagged", false) };
        GameObject[] Waypoints = { b.Obj("Waypoints", Vector3.zero, null, "Untagged", false) };
        GameObject[] DistancePoints = { b.Obj("DistancePoints", Vector3.zero, null, "Untagged", false) };
        // Twelve checkpoints at z 70, 140 … 840, each 12 wide (x -6 to 6) so every lane passes
        // through them.
        Transform[] checkpoints = Enumerable.Range(1, 12).Select(i =>
        {
            GameObject point = b.Box("Checkpoint" + i, At(0, 70 * i), new Vector3(12, 1, 0.5f), DistancePoints[0].transform);
            point.AddComponent<DistanceController>();
            return point.transform;
        }).ToArray();
        // Finish lines sit on checkpoints 5, 8, 10 and 12 (z 350, 560, 700, 840) and start
        // inactive. The hunt scene has none.
        GameObject[] finishes = hunt ? new GameObject[0] : new[] { 5, 8, 10, 12 }.Select(i => b.Box("Finish" + i, At(0, 70 * i), new Vector3(12, 1, 0.5f), null, "Untagged", false)).ToArray();
        // SpawnerDestroy gets a RaceWinController below like the finishes, so it also works as an
        // end line, including in the hunt scene.
        GameObject spawnerDestroy = b.Box("SpawnerDestroy", At(0, 980), new Vector3(20, 1, 1));

        // Spawners riding their splines ahead of the dogs: coins in the player's lane, pickups
        // between the player's lane and AI2's, hurdles across the track.
        splineMove coinSpline = hunt ? null : Spawner(b, "CoinSpawner", "PickupSpawner", 0, true, new[] { items[0] });
        // x 0.75 is halfway between the player's lane (0) and AI2's (1.5).
        splineMove pickupSpline = Spawner(b, "PickupSpawner", "PickupSpawner", 0.75f, false, items.Skip(1).ToArray());
        // The hurdle spawner gets no ActiveSpawner; its HurdlesSpawner carries the hurdle prefab
        // instead.
        splineMove hurdlesSpline = Spawner(b, "HurdleSpawner", "HurdleSpawner", 0, false, null);
        hurdlesSpline.gameObject.AddComponent<HurdlesSpawner>().hurdle = hurdle;

        // Movers and obstacles: a wall going to and fro in the player's lane, a jump indicator
        // crossing the lanes and a still one over all of them.
        GameObject wall = b.Box("Wall", At(0, 75), new Vector3(1, 1, 2), null, "wall");
        // The wall's MOveScript target is 4 units further along the same lane, z 79 against 75.
        wall.AddComponent<MOveScript>().target = b.Obj("WallTarget", At(0, 79));
        AIDogsJumpIndicator indicator = b.Box("JumpIndicator", At(-4, 40), new Vector3(1, 1, 1)).AddComponent<AIDogsJumpIndicator>();
        indicator.point1 = b.Obj("JumpPoint1", At(-4, 40));
        indicator.point2 = b.Obj("JumpPoint2", At(4, 40));
        // A second indicator across all lanes at z 100, with no points set.
        b.Box("PerfectJump", At(0, 100), new Vector3(12, 1, 0.5f)).AddComponent<AIDogsJumpIndicator>();

        // The rabbit follows its target, which rides the rabbit's spline; in the hunts it drops
        // in from above first.
        splineMove rabbitSpline = b.Obj<splineMove>("RabbitTarget", At(0, 10));
        // The rabbit's target runs to z 350 in the hunt and to 1120 otherwise, short of the AI
        // dogs' destination at 1170.
        rabbitSpline.points = new[] { At(0, hunt ? 350 : 1120) };
        GameObject rabbit = b.Box("Rabbit", At(0, 10), new Vector3(1, 1, 1));
        GameObject body = b.Obj("RabbitBody", At(0, 10), rabbit.transform);
        // The running rabbit's renderer and Animator are enabled only in the racing scene.
        // DroppingRabbit, 5 units up, is the hunts' drop.
        body.AddComponent<SkinnedMeshRenderer>().enabled = racing;
        Animator rabbitRun = body.AddComponent<Animator>();
        rabbitRun.enabled = racing;
        Animator rabbitDrop = b.Obj<Animator>("DroppingRabbit", new Vector3(0, 5, 10));

        PlayerDogController player = Player(b, checkpoints, rabbitSpline.gameObject);
        // Lanes 1 to 4, two dogs each; ActiveAIDogs gets the same dogs as GameObjects to pick
        // from.
        AIDogsRunning[][] lanes = Enumerable.Range(1, 4).Select(n => Lane(b, n, checkpoints, rabbit)).ToArray();
        ActiveAIDogs active = b.Obj<ActiveAIDogs>("ActiveAIDogs", Vector3.zero);
        active.AIDog1 = lanes[0].Select(d => d.gameObject).ToArray();
        active.AIDog2 = lanes[1].Select(d => d.gameObject).ToArray();
        active.AIDog3 = lanes[2].Select(d => d.gameObject).ToArray();
        active.AIDog4 = lanes[3].Select(d => d.gameObject).ToArray();

        GameObject controller = b.Obj("GameplayController", Vector3.zero, null, "GameController");
        GamePadController gamepad = controller.AddComponent<GamePadController>();
        gamepad.player = player;
        RacingGameplayController race = null;
        HuntingGameplayController hunting = null;
        if (racing)
        {
            // Wire runs first. The array fields set after it are not GameObject or Component
            // fields, so Wire would not fill them.
            race = b.Wire(controller.AddComponent<RacingGameplayController>());
            race.playerController = new[] { player };
            race.StartPoints = StartPoint;
            race.WinPoint1 = finishes;
            // The unused bands share one empty array rather than null.
            race.WinPoint2 = race.WinPoint3 = race.WinPoint4 = race.WayPoints = new GameObject[0];
            race.DistancePoints = DistancePoints;
            race.CoinSpline = new[] { coinSpline };
            race.PickupSpline = new[] { pickupSpline };
            race.HurdlesSpline = new[] { hurdlesSpline };
            gamepad.racing = race;
            Host.ui = race;
        }
        else
        {
            // Scenes 3 and 4 both use the hunting controller, with every hunting and hunting-race
            // slot given the same markers and splines.
            hunting = b.Wire(controller.AddComponent<HuntingGameplayController>());
            hunting.playerController = new[] { player };
            hunting.StartPoints = hunting.HuntingStartPoint = StartPoint;
            hunting.HuntingWaypoints = hunting.HuntingRaceWaypoints = Waypoints;
            hunting.WinPoint1 = finishes;
            hunting.WinPoint2 = hunting.WinPoint3 = hunting.WinPoint4 = new GameObject[0];
            hunting.DistancePoints = DistancePoints;
            hunting.HuntingRaceCoinSpline = new[] { coinSpline };
            hunting.HuntingPickupSpline = hunting.HuntingRacePickupSpline = new[] { pickupSpline };
            hunting.HuntingHurdlesSpline = hunting.HuntingRaceHurdlesSpline = new[] { hurdlesSpline };
            gamepad.hunting = hunting;
            Host.ui = hunting;
        }
        // Every finish and SpawnerDestroy gets its own RaceWinController. Only one of race and
        // hunting is set in a scene; the other stays null.
        foreach (GameObject line in finishes.Concat(new[] { spawnerDestroy }))
        {
            RaceWinController win = line.AddComponent<RaceWinController>();
            win.playerdogRacing = race;
            win.playerdogHunting = hunting;
            win.player = player;
            win.AIDog1 = lanes[0];
            win.AIDog2 = lanes[1];
            win.AIDog3 = lanes[2];
            win.AIDog4 = lanes[3];
        }

        RabbitScript lure = rabbit.AddComponent<RabbitScript>();
        lure.RabitAnim1 = rabbitDrop;
        lure.RabitAnim2 = rabbitRun;
        lure.rabbitSpline = rabbitSpline;
        lure.rabbitTarget = rabbitSpline.gameObject;
        lure.playerDog = player.gameObject;
        lure.HuntingGameplay = hunting;
        lure.enemy1 = active.AIDog1;
        lure.enemy2 = active.AIDog2;
        lure.enemy3 = active.AIDog3;
        lure.enemy4 = active.AIDog4;
        // Wire skips fields that are already set, so the assignments above stay and only the
        // remaining fields are filled by name.
        b.Wire(lure);

        // Ui adds touchcontrolScript by reflection and places it in the controls panel, following
        // the layout. Host's jump command then calls its JumpNow.
        touchcontrolScript touch = b.Ui("touchcontrol", typeof(touchcontrolScript)).GetComponent<touchcontrolScript>();
        touch.player = player;
        Host.touch = touch;

        // The cabin holds the dogs behind its front door; built last, so it holds them after
        // they have moved in a frame.
        CabinDoor door = b.Obj<CabinDoor>("CabinWalls", Vector3.zero);
        door.cabin = b["DogsBox"].GetComponent<Animator>();
        // The door holds every AI dog of every lane, inactive ones too, plus the player's dog.
        door.dogs = lanes.SelectMany(l => l).Select(d => d.transform).Concat(player.dogs.Select(d => d.transform)).ToArray();
        door.doorZ = 0f;
    }

    /// <summary>
    /// A spawner box 5 units up at lane x, tagged for its role, riding a spline to z 1000, past
    /// SpawnerDestroy at 980.
    /// </summary>
    static splineMove Spawner(SceneBuild b, string name, string tag, float x, bool coins, GameObject[] items)
    {
        GameObject spawner = b.Box(name, At(x, 5), new Vector3(1, 1, 1), null, tag);
        // Only spawners given items get an ActiveSpawner; coins marks the coin spawner.
        if (items != null)
        {
            ActiveSpawner active = spawner.AddComponent<ActiveSpawner>();
            active.coinSpawner = coins;
            active.items = items;
        }
        splineMove spline = spawner.AddComponent<splineMove>();
        spline.points = new[] { At(x, 1000) };
        return spline;
    }

    /// <summary>The player's dog: a running and a cycling model, each with its trigger body, attack collider and dead rabbit.</summary>
    static PlayerDogController Player(SceneBuild b, Transform[] checkpoints, GameObject rabbitTarget)
    {
        GameObject dog = b.Obj("PlayerDog", Vector3.zero);
        dog.AddComponent<AudioSource>();
        GameObject simple = b.Box("SimpleDog", Vector3.zero, new Vector3(1, 1, 1), dog.transform, "PlayerDog");
        // The cycling model starts inactive beside the running one.
        GameObject cycle = b.Box("CycleDog", Vector3.zero, new Vector3(1, 1, 1), dog.transform, "PlayerCycleDog", false);
        GameObject force = b.Obj("AutoForce", Vector3.zero, dog.transform);
        GameObject anchor = b.Obj("ParticleAnchor", Vector3.zero, dog.transform, "Particle");

        GameObject controller = b.Obj("PlayerController", Vector3.zero, null, "PlayerController");
        PlayerDogController player = controller.AddComponent<PlayerDogController>();
        player.srgcontroller = dog.AddComponent<SRGGameController>();
        player.dogs = new[] { dog };
        player.SimpleDogs = new[] { simple };
        player.CycleDogs = new[] { cycle };
        player.SimpleDogAnim = new[] { simple.AddComponent<Animator>() };
        player.CycleDogAnim = new[] { cycle.AddComponent<Animator>() };
        player.deadRabbit = new[] { b.Obj("DeadRabbit", Vector3.zero, simple.transform, "Untagged", false) };
        player.deadRabbitCycle = new[] { b.Obj("DeadRabbitCycle", Vector3.zero, cycle.transform, "Untagged", false) };
        player.attackColliderSimpleDog = new[] { AttackCollider(b, simple) };
        player.attackColliderCycleDog = new[] { AttackCollider(b, cycle) };
        player.AutoForce = new[] { force.AddComponent<BoxCollider>() };
        // Both auto-force colliders sit on the same AutoForce object and start disabled.
        player.AutoForceCycle = new[] { force.AddComponent<BoxCollider>() };
        player.AutoForce[0].enabled = player.AutoForceCycle[0].enabled = false;
        player.targets = new[] { b.Obj("CameraTarget", Vector3.zero, dog.transform).transform };
        player.distancepoints = checkpoints;
        player.RabbitTarget = rabbitTarget;
        player.RaceStartPoint = b.Obj("PlayerStartPoint", Vector3.zero);
        player.smoothFollow = b["MainCamera"].GetComponent<SmoothFollow>();
        player.dog = anchor;
        // Wire runs after the explicit assignments, so it fills only fields still unset, by name.
        b.Wire(player);

        // Running into a rival's back: a box a lane and a half wide on the running model.
        GameObject hit = b.Box("HitBox", Vector3.zero, new Vector3(3, 1, 1), simple.transform);
        b.Wire(hit.AddComponent<PlayerDogHitted>());
        return player;
    }

    static CapsuleCollider AttackCollider(SceneBuild b, GameObject model)
    {
        // One disabled capsule of radius 1 per model, tagged PlayerDogAttack.
        CapsuleCollider attack = b.Obj<CapsuleCollider>("AttackCollider", Vector3.zero, model.transform, "PlayerDogAttack");
        attack.radius = 1f;
        attack.enabled = false;
        return attack;
    }

    /// <summary>A lane of AI dogs, all named AIn and tagged dogn, running to the far end of their lane.</summary>
    static AIDogsRunning[] Lane(SceneBuild b, int n, Transform[] checkpoints, GameObject rabbit)
    {
        float x = LaneX[n - 1];
        // One distance meter per lane, shared by both of its dogs.
        Slider meter = b.Ui("AI" + n + "Meter", typeof(Slider)).GetComponent<Slider>();
        GameObject start = b.Obj("AI" + n + "StartPoint", At(x, 0));
        // k is not used: both dogs of a lane are built the same, at x of the lane and z 0.
        return Enumerable.Range(0, DogsPerLane).Select(k =>
        {
            GameObject dog = b.Box("AI" + n, At(x, 0), new Vector3(1, 1, 1), null, "dog" + n);
            dog.AddComponent<AudioSource>();
            NavMeshAgent agent = dog.AddComponent<NavMeshAgent>();
            // Each dog's NavMeshAgent heads to z 1170 in its own lane, beyond the last checkpoint
            // at 840.
            agent.destination = At(x, 1170);
            GameObject simple = b.Obj("SimpleAIDog", At(x, 0), dog.transform);
            GameObject cycle = b.Obj("CycleAIDog", At(x, 0), dog.transform, "dog" + n + "Cycle", false);
            // The jaws: always on and wide enough to reach the lane next to it.
            b.Box("Attack", At(x, 0.5f), new Vector3(2.5f, 1, 1), dog.transform, "AIDog" + n + "Attack");
            AIDogsRunning ai = dog.AddComponent<AIDogsRunning>();
            ai.dog = b.Obj("ParticleAnchor", At(x, 0), dog.transform, "AIDog" + n + "Particle");
            ai.agent = agent;
            ai.SimpleAIDog = simple;
            ai.CycleAIDog = cycle;
            ai.SimpleAIDogAnim = simple.AddComponent<Animator>();
            ai.CycleDogAnim = cycle.AddComponent<Animator>();
            ai.deadRabbit = b.Obj("DeadRabbit", At(x, 0), simple.transform, "Untagged", false);
            ai.CycledeadRabbit = b.Obj("CycleDeadRabbit", At(x, 0), cycle.transform, "Untagged", false);
            ai.RabbitTarget = b.Obj("AI" + n + "RabbitTarget", At(x, 10));
            // The home marker sits 10 units ahead in the lane, level with the dog's rabbit target.
            ai.temp = b.Obj("AI" + n + "Home", At(x, 10));
            ai.rabbit = rabbit;
            ai.RaceStartPoint = start;
            ai.distanceMeter = meter;
            ai.distancepoints = checkpoints;
            return b.Wire(ai);
        }).ToArray();
    }
}

/// <summary>The cabin's walls: they hold the dogs behind the front door until the cabin's FrontDoorOpen trigger is set.</summary>
public class CabinDoor : MonoBehaviour
{
    public Animator cabin;
    public Transform[] dogs;
    public float doorZ;

    /// <summary>
    /// While the bool is false, any dog past doorZ is set back to it. A dog at z 0.3 goes to z 0,
    /// with x and y kept.
    /// </summary>
    void Update()
    {
        if (!cabin.GetBool("FrontDoorOpen"))
        {
            foreach (Transform dog in dogs.Where(d => d.position.z > doorZ))
            {
                dog.position = new Vector3(dog.position.x, dog.position.y, doorZ);
            }
        }
    }
}
