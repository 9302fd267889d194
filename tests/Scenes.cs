/*
 * Showroom and Level put together, from plain GameObjects made through World's helpers, the
 * objects that the VehicleSelection scene and a driving level hold. Each one wires every public
 * field of the game's scripts to a child object, label, button or camera. Objects whose scripts
 * read those fields are created inactive and switched on only once all fields are set, because
 * Unity runs a component's activation callbacks when its object becomes active. ShowroomTests
 * builds a Showroom on each showroom load and a Level on any other non-menu load.
 */
using UnityEngine;
using static World;

/// <summary>
/// The showroom, "VehicleSelection", as the scene holds it: the player facing one display slot,
/// the daily-bonus pickup and the weekend offer. Audio comes from the menu, so it is made here
/// only when none is alive.
/// </summary>
public class Showroom
{
    public ThirdPersonController Player;
    public DailyBonus Bonus;
    public Weekend Offer;
    public GameObject Display;
    public BoxCollider PlayerCollider;

    public Showroom()
    {
        if (!Audio.instance)
        {
            MenuScene.BuildAudio();
        }
        GameObject ui = Obj("Canvas");
        // The offer panel is created inactive, so it stays hidden until a weekend check opens it.
        // Its anims list is an empty array rather than null.
        GameObject offer = Obj("WeekendOffer", ui.transform, false);
        Offer = offer.AddComponent<Weekend>();
        Offer.anims = new GameObject[0];
        Offer.OldAmount = Label(offer.transform);
        Offer.NewAmount = Label(offer.transform);
        Offer.External = Label(offer.transform);

        // The player is created inactive and activated only once every controller field below is
        // assigned, so its activation-time setup sees them all.
        GameObject player = Obj("Player", null, false);
        PlayerCollider = player.AddComponent<BoxCollider>();
        Player = player.AddComponent<ThirdPersonController>();
        // The chest sits at height 1, the same height as the display slot, which is 1.2 units
        // ahead on +z. Yaw 0 faces the slot and yaw 180 faces away.
        Player.Chest = Obj("Chest", player.transform);
        Player.Chest.transform.position = new Vector3(0, 1, 0);
        // The order of this array is what the tests index: 0 is the cash-unlock panel, 1 the
        // toilet panel and 2 the video panel. Each panel has one inactive "Panel" child.
        Player.UnlockDescriptions = new[] { Described("CashUnlock", ui), Described("ToiletUnlock", ui), Described("VideoUnlock", ui) };
        Player.WatchVideoButton = new[] { Obj("Watch", ui.transform, false) };
        Player.WatchVideoCount = Label(ui.transform);
        Player.VehicleAmount = Label(ui.transform);
        Player.TotalCost = Label(ui.transform);
        // This is the per-frame spin of the shown model. The tests expect the model's yaw to grow
        // by exactly 2 over one frame.
        Player.BaseRotateSpeed = 2;
        // The salesperson is an inactive template. The tests look for its "(Clone)" copy, made
        // when a locked vehicle is faced.
        Player.SalesPersons = Obj("SalesGirl", null, false);
        Player.InstantiateParticle = Obj("Sparkle", null, false);
        Player.TextObj = Mesh(ui.transform).gameObject;
        Player.PlaneObj = Obj("WordsPlane", ui.transform);
        Player.PlayButton = Obj("Play", ui.transform, false);
        Player.Loading = Obj("Loading", ui.transform, false);
        Player.StoreBg = Obj("Store", ui.transform, false);
        Player.OurCamera = Obj("Camera", player.transform);
        Player.WeekendOfferBG = offer;
        Player.BunchOfWheelsBg = Obj("BunchOfWheels", ui.transform, false);
        Player.BunchOfSixWheelsButton = Obj("BunchOfSixButton", ui.transform);
        // Two start markers sit 20 units either side of the origin. After a completed level, the
        // tests expect the player at one of them, with an absolute x of 20.
        Player.WhaNFB = new[] { Obj("Marker"), Obj("Marker") };
        Player.WhaNFB[0].transform.position = new Vector3(20, 0, 0);
        Player.WhaNFB[1].transform.position = new Vector3(-20, 0, 0);
        // The player starts turned away from the display, the same yaw that Face(null) sets.
        player.transform.eulerAngles = new Vector3(0, 180, 0);
        player.SetActive(true);

        // The slot's name is the vehicle the player sees. Face renames it, and its first child,
        // Model, is the object the tests watch spin.
        Display = Obj("WheelChair");
        Display.AddComponent<BoxCollider>();
        Display.transform.position = new Vector3(0, 1, 1.2f);
        Obj("Model", Display.transform);

        // The pickup starts inactive with its trigger collider off. The tests expect the collider
        // on only while a claim is due.
        GameObject pickup = Obj("DailyBonus", null, false);
        pickup.transform.position = new Vector3(10, 0, 10);
        pickup.AddComponent<BoxCollider>().enabled = false;
        Bonus = pickup.AddComponent<DailyBonus>();
        Bonus.TextObj = Mesh(pickup.transform).gameObject;
        Bonus.MaxTextObj = Mesh(pickup.transform).gameObject;
        Bonus.PlaneObj = Obj("RosePlane", pickup.transform, false);
        Bonus.MaxPlaneObj = Obj("MaxPlane", pickup.transform, false);
        Bonus.GiftBox = Obj("GiftBox", pickup.transform, false);
        Bonus.GlowParticle = Obj("Glow", pickup.transform, false);
        Bonus.Base = Obj("Base", pickup.transform);
        Bonus.Controls = Obj("Controls", ui.transform);
        Bonus.DailyBonusPlaneObj = Obj("BonusPlane", pickup.transform, false);
        Bonus.DailyBonusPlaneObj2 = Obj("BonusPlane2", pickup.transform, false);
        Bonus.DailyBonusSetUp = Obj("BonusSetUp", pickup.transform, false);
        Bonus.ClaimButton = Obj("Claim", ui.transform, false);
        Bonus.CashPlane = Mesh(pickup.transform).gameObject;
        Bonus.HomeButton = Obj("Home", ui.transform);
        Bonus.TotalPlaneDailyBonus = Obj("TotalPlane", pickup.transform, false);
        Bonus.UnlockAllVehiclesButton = Obj("UnlockAll", ui.transform, false);
        Bonus.BunchOfSix = Obj("BunchOfSix", ui.transform, false);
        // The bonus is activated last, after the shared UI's Controls and Claim objects it drives
        // exist.
        pickup.SetActive(true);
    }

    /// <summary>
    /// Builds an inactive unlock-description panel under the canvas with one inactive "Panel"
    /// child, which the tests check for a second, deeper level of display.
    /// </summary>
    static GameObject Described(string name, GameObject ui)
    {
        GameObject description = Obj(name, ui.transform, false);
        Obj("Panel", description.transform, false);
        return description;
    }

    /// <summary>
    /// Turns the player toward the display slot, which then shows the vehicle named, or away from it.
    /// </summary>
    public void Face(string vehicle)
    {
        // A null name leaves the current slot name alone and only turns the player away.
        // Face("DustBin") renames the slot and sets yaw 0, while Face(null) sets yaw 180.
        Display.name = vehicle ?? Display.name;
        Player.transform.eulerAngles = new Vector3(0, vehicle == null ? 180 : 0, 0);
    }
}

/// <summary>
/// A driving level as the scene holds it: the chosen vehicle among the level's vehicles, its
/// controls and cameras, the triggers, and the pause, level-complete and try-again panels.
/// </summary>
public class Level
{
    public GameObject Vehicle, Rider, MainCamera, CrashCamera, ParachuteCamera;
    public Collider RiderCollider;
    public PlayerMove Move;
    public MobileControls Controls;
    public VehicleInst Inst;
    public UIHandler UI;
    public LevelCompleteHandler Complete;
    public tryAgainHandler TryAgain;
    public PauseHandler Pause;
    public SmoothFollow Follow;
    public CamChange Cams;
    public CamPositionChange CamPos;
    public FinalCameraAngle Finish;
    public ParacuteTrigger ParachuteTrigger;
    public DashingObjects Dashing;

    public Level()
    {
        if (!Audio.instance)
        {
            MenuScene.BuildAudio();
        }
        // The canvas is created inactive so that UIHandler sees its pause, rate, share, complete
        // and try-again panels already assigned when it is activated.
        GameObject ui = Obj("Canvas", null, false);
        UI = ui.AddComponent<UIHandler>();
        GameObject controls = Obj("Controls", ui.transform);
        Controls = controls.AddComponent<MobileControls>();
        Controls.MobileControlsOn = false;
        UI.PauseBg = Obj("Pause", ui.transform, false);
        Pause = UI.PauseBg.AddComponent<PauseHandler>();
        UI.RateBg = Obj("Rate", ui.transform, false);
        UI.ShareBg = Obj("Share", ui.transform, false);

        UI.LevelComplete = Obj("LevelComplete", ui.transform, false);
        Complete = UI.LevelComplete.AddComponent<LevelCompleteHandler>();
        Transform panel = UI.LevelComplete.transform;
        // Both result panels get an empty anims array. Their cash labels and buttons sit under
        // their own panel transform.
        Complete.anims = new GameObject[0];
        Complete.RewardCashText = Label(panel);
        Complete.TotalCash = Label(panel);
        Complete.DoubleRewardButton = Button("DoubleReward", panel);
        Complete.UnlockAllVehicles = Button("UnlockAll", panel);
        Complete.CongratsBG = Obj("Congrats", panel, false);
        Complete.RewardStar1 = Obj("Star1", panel, false);
        Complete.RewardStar2 = Obj("Star2", panel, false);
        Complete.RewardStart3 = Obj("Star3", panel, false);
        Complete.PlayButton = Obj("Play", panel, false);

        UI.TryAgain = Obj("TryAgain", ui.transform, false);
        TryAgain = UI.TryAgain.AddComponent<tryAgainHandler>();
        panel = UI.TryAgain.transform;
        TryAgain.anims = new GameObject[0];
        TryAgain.TotalCash = Label(panel);
        TryAgain.DoubleRewardButton = Button("DoubleReward", panel);
        TryAgain.UnlockAllVehicles = Button("UnlockAll", panel);
        TryAgain.PlayButton = Obj("Play", panel, false);
        ui.SetActive(true);

        // The vehicle is named like the default current vehicle and tagged "Player". It carries a
        // rigidbody and a trigger box. It is built inactive, and the tests expect it to become
        // active only when its name matches the current vehicle.
        Vehicle = Obj("WheelChair", null, false);
        Vehicle.tag = "Player";
        Vehicle.AddComponent<Rigidbody>();
        Vehicle.AddComponent<BoxCollider>().isTrigger = true;
        Rider = Obj("Rider", Vehicle.transform);
        RiderCollider = Obj("Collider", Vehicle.transform).AddComponent<BoxCollider>();
        Move = Vehicle.AddComponent<PlayerMove>();
        Move.OneRMinusOne = 1;
        Move.RotatePlayerVal = 30;
        Move.MainChar = Rider;
        // The four wheel colliders and four wheel meshes are paired by index.
        Move.wheels = new WheelCollider[4];
        Move.Meshes = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            Move.wheels[i] = Obj("Wheel", Vehicle.transform).AddComponent<WheelCollider>();
            Move.Meshes[i] = Obj("WheelMesh", Vehicle.transform).transform;
        }
        // The ragdoll template is inactive, with Hips and a head raised to height 1.
        Move.RagdollPrefab = Obj("Ragdoll", null, false);
        Obj("Hips", Move.RagdollPrefab.transform);
        Obj("RagHead", Move.RagdollPrefab.transform).transform.position = new Vector3(0, 1, 0);
        Move.StandUp = Obj("StandUp", null, false);

        // The level root stays inactive until its list of vehicles, its cameras and its triggers
        // are all assigned. The list holds an inactive DustBin beside the wheelchair, so the tests
        // can see that only the chosen entry is switched on.
        GameObject levelObjects = Obj("Level", null, false);
        Inst = levelObjects.AddComponent<VehicleInst>();
        Inst.Vehicles = new[] { Obj("DustBin", null, false), Vehicle };

        // The follow camera tracks the vehicle with three offsets: normal, changed and zoomed out.
        MainCamera = Obj("Main Camera");
        MainCamera.AddComponent<Camera>();
        Follow = MainCamera.AddComponent<SmoothFollow>();
        Follow.Target = Vehicle.transform;
        Follow.Offset = new Vector3(0, 3, -6);
        Follow.ChangedPosOffset = new Vector3(0, 6, -3);
        Follow.ZoomOutOffset = new Vector3(0, 10, -15);
        Follow.PanSpeed = 30;
        Obj("PlayerCamera").AddComponent<Camera>();
        Cams = levelObjects.AddComponent<CamChange>();
        CamPos = Obj("CamPosTrigger", levelObjects.transform).AddComponent<CamPositionChange>();

        // The crash camera starts inactive, and the finish line is given it to show. The controls
        // and the pause panel are the canvases listed for the finish line.
        CrashCamera = Obj("CrashCamera", null, false);
        CrashCamera.AddComponent<Camera>();
        CrashCamera.transform.position = new Vector3(10, 5, 0);
        Finish = Obj("FinishLine", levelObjects.transform).AddComponent<FinalCameraAngle>();
        Finish.CameraToShow = CrashCamera;
        Finish.TotalCanvas = new[] { controls, UI.PauseBg };

        // The parachute template holds its own rigidbody and a canopy child. The trigger gets the
        // main camera, the template and the parachute camera it switches between.
        ParachuteCamera = Obj("ParachuteCamera", null, false);
        ParachuteCamera.AddComponent<ParacuteCamera>().Distance = new Vector3(0, 2, -5);
        GameObject parachute = Obj("ParachutePrefab", null, false);
        ParachuteOpen open = parachute.AddComponent<ParachuteOpen>();
        open.Rig = parachute.AddComponent<Rigidbody>();
        open.Paracute = Obj("Canopy", parachute.transform);
        ParachuteTrigger = Obj("ParachuteTrigger", levelObjects.transform).AddComponent<ParacuteTrigger>();
        ParachuteTrigger.MainCamera = MainCamera;
        ParachuteTrigger.ParachutePrefab = parachute;
        ParachuteTrigger.ParachuteCameraObj = ParachuteCamera;

        Dashing = Obj("Obstacles", levelObjects.transform).AddComponent<DashingObjects>();
        // The two obstacle templates are paired with two inactive spawn spots.
        Dashing.DashObjs = new[] { Obj("Cone", null, false), Obj("Barrel", null, false) };
        Dashing.Locations = new[] { Obj("Spot", null, false), Obj("Spot", null, false) };
        levelObjects.SetActive(true);
    }

    /// <summary>
    /// A trigger object of the level, tagged as the scripts look for it.
    /// </summary>
    public static Collider Trigger(string tag)
    {
        // The object is active at once and carries the argument as both its name and its tag.
        GameObject go = Obj(tag);
        go.tag = tag;
        return go.AddComponent<BoxCollider>();
    }
}
