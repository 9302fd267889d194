using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : World
{
    /// <summary>
    /// Null until the first Beach activation; any other scene name makes the handler assign the
    /// field back to itself, so it keeps the last Beach Level.
    /// </summary>
    Level level;

    public LevelTests()
    {
        SceneManager.sceneLoaded += (scene, mode) => level = scene.name == "Beach" ? new Level() : level;
    }

    /// <summary>
    /// LoadScene only records a pending scene, so the Level exists only after the frames run; if no
    /// Beach activation happens in them, this returns the earlier value, which is null on a first
    /// load.
    /// </summary>
    Level Load()
    {
        SceneManager.LoadScene("Beach");
        Frames(2);
        return level;
    }

    /// <summary>
    /// Positions count as equal within 0.05 units of straight-line distance, e.g. (0, 3.03, -6.02)
    /// passes for (0, 3, -6), being about 0.036 away.
    /// </summary>
    static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.05f;

    /// <summary>
    /// Passes when the camera's forward axis is under one degree off the line to the target;
    /// Vector3.Angle gives 0 when either vector is almost zero, so a camera sitting at the target's
    /// position also passes.
    /// </summary>
    static bool LooksAt(Transform camera, Transform target) => Vector3.Angle(camera.forward, target.position - camera.position) < 1;

    [Fact]
    public void KeyboardAndTouchDriveTheWheelsAndTheMeshesFollowThem()
    {
        Level level = Load();
        EngineHost.SetAxis("Vertical", 1);
        EngineHost.SetAxis("Horizontal", -0.5f);
        // Wheel 1 is moved by hand so that the next frame can show its mesh copying the wheel's
        // world position.
        level.Move.wheels[1].transform.position = new Vector3(1, 2, 3);
        Frames();
        // Full Vertical input is expected to give 100 motor torque, and Horizontal -0.5 a steer
        // angle of -5, i.e. 10 degrees per unit of input.
        Assert.Equal(100, level.Move.wheels[2].motorTorque);
        Assert.Equal(-5, level.Move.wheels[0].steerAngle);
        Assert.Equal(new Vector3(1, 2, 3), level.Move.Meshes[1].position);

        level.Controls.MobileControlsOn = true;
        level.Controls.AccPointerDown();
        Frames(11);
        // Vertical is still 1 here, so 3.5 (compared to three decimal places) shows that, with
        // mobile controls on, the held on-screen accelerator sets the torque, not the axis.
        Assert.Equal(3.5f, level.Move.wheels[0].motorTorque, 3);
        level.Controls.LeftButtonPointerDown();
        Frames();
        Assert.Equal(-12, level.Move.wheels[3].steerAngle);
        level.Controls.LeftButtonPointerUp();
        PlayerMove.CameraShift = true;
        Frames();
        // With CameraShift set, each wheel's steer angle is expected to settle on -1, 0 or 1 once
        // the left button is released.
        Assert.All(level.Move.wheels, wheel => Assert.Contains(wheel.steerAngle, new float[] { -1, 0, 1 }));

        level.Controls.AccPointerDown();
        Assert.Equal("Vehicle0", Audio.instance.VehicleSound.clip.name);
        // Nophysics is expected to freeze the torque: after five more frames it equals the value
        // read before them.
        level.Move.Nophysics = true;
        float torque = level.Move.wheels[0].motorTorque;
        Frames(5);
        Assert.Equal(torque, level.Move.wheels[0].motorTorque);
    }

    [Fact]
    public void ThrottleRampsUpToJustOverOneAndDownToJustUnderATenth()
    {
        // The accelerator is held for 200 frames, then released for 100; the bounds are the ramp's
        // limits, just above 1 while held and between 0.079 and 0.1 once released.
        MobileControls controls = Load().Controls;
        controls.AccPointerDown();
        Frames(200);
        Assert.InRange(controls.val, 1f, 1.008f);
        controls.AccPointerUp();
        Frames(100);
        Assert.InRange(controls.val, 0.079f, 0.1f);
    }

    [Fact]
    public void CamerasToggleFollowZoomPanAndRetryReloadsTheLevel()
    {
        Level level = Load();
        // Find matches only active objects, so PlayerCamera's object must be active even while its
        // camera is disabled; CameraChange swaps which of the two cameras is enabled.
        Camera main = level.MainCamera.GetComponent<Camera>(), player = GameObject.Find("PlayerCamera").GetComponent<Camera>();
        Assert.True(main.enabled && !player.enabled);
        level.Cams.CameraChange();
        Assert.True(!main.enabled && player.enabled);
        level.Cams.CameraChange();
        Assert.True(main.enabled && !player.enabled);

        Transform camera = level.MainCamera.transform;
        Frames(100);
        Assert.True(Near(camera.position, new Vector3(0, 3, -6)));
        Assert.True(LooksAt(camera, level.Vehicle.transform));
        level.CamPos.gameObject.SendMessage("OnTriggerEnter", level.RiderCollider);
        Assert.Equal("CameraPosChange", Audio.instance.ButtonClick.clip.name);
        Frames(100);
        Assert.True(Near(camera.position, new Vector3(0, 6, -3)));
        // Zoom-out moves the follow point to (0, 10, -15); panning then swings the camera past x =
        // -2 while it keeps aiming at the vehicle.
        level.Move.CanCamZoomOut = true;
        Frames(100);
        Assert.True(Near(camera.position, new Vector3(0, 10, -15)));
        level.Move.FinalCamPanning = true;
        Frames(50);
        Assert.True(camera.position.x < -2);
        Assert.True(LooksAt(camera, level.Vehicle.transform));

        Transform parachute = World.Obj("Parachute").transform;
        parachute.position = new Vector3(5, 20, 0);
        level.ParachuteCamera.SetActive(true);
        Frames(20);
        // With the parachute at (5, 20, 0), the parachute camera is expected to settle 2 above and
        // 5 behind it, at (5, 22, -5).
        Assert.True(Near(level.ParachuteCamera.transform.position, new Vector3(5, 22, -5)));

        PlayerMove.CameraShift = true;
        level.Cams.OnRetryClick();
        Assert.False(PlayerMove.CameraShift);
        Frames();
        Assert.NotSame(level, this.level);
        Assert.False(level.Vehicle);
    }

    [Fact]
    public void LandingSwapsInTheRagdollThenTheStandUpAndOpensLevelComplete()
    {
        Level level = Load();
        level.Vehicle.SendMessage("OnTriggerEnter", Level.Trigger("CameraTrigger"));
        Assert.True(PlayerMove.CameraShift);
        // Steps follow elapsed time: rotation is allowed after 1 s, and after 3 s the collider is
        // solid and eulerAngles.x exceeds 10; that value lies in [0, 360), so a small negative
        // pitch such as 350 also passes.
        Seconds(1);
        Assert.True(level.Move.CanRotate);
        Seconds(2);
        Assert.False(level.Vehicle.GetComponent<BoxCollider>().isTrigger);
        Assert.True(level.Vehicle.transform.eulerAngles.x > 10);

        // Times run from the ground contact: ragdoll at 0.5 s, stand-up at 2 s and the
        // level-complete panel only at 6.5 s, which is why it is still hidden at 2 s.
        level.Vehicle.SendMessage("OnTriggerEnter", Level.Trigger("Ground"));
        Assert.Equal(RigidbodyConstraints.None, level.Vehicle.GetComponent<Rigidbody>().constraints);
        Seconds(0.5f);
        // Find matches only active objects, so finding MainRagdoll also shows it is switched on.
        GameObject ragdoll = GameObject.Find("MainRagdoll");
        Assert.Same(ragdoll.transform, level.Follow.Target);
        Assert.False(level.Rider.activeSelf);
        Assert.Equal("PublicScreaming", Audio.instance.PublicScreaming.clip.name);
        Seconds(1.5f);
        Assert.False(ragdoll.activeSelf);
        Assert.Same(GameObject.Find("MainStandUp").transform, level.Follow.Target);
        Assert.True(level.Move.FinalCamPanning);
        Assert.False(level.UI.LevelComplete.activeSelf);
        Seconds(4.5f);
        Assert.True(level.UI.LevelComplete.activeSelf);
    }

    [Fact]
    public void OnLevelFourTheCameraZoomsOutWithNoScreamAndNoStandUp()
    {
        ThirdPersonController.LevelNum = 4;
        Level level = Load();
        level.Vehicle.SendMessage("OnTriggerEnter", Level.Trigger("Ground"));
        Seconds(0.5f);
        Assert.NotNull(GameObject.Find("MainRagdoll"));
        Assert.True(level.Move.CanCamZoomOut);
        // A null clip shows that the screaming source was never given a clip on this level.
        Assert.Null(Audio.instance.PublicScreaming.clip);
        Seconds(4.5f);
        // Find gives null for an inactive object as well as a missing one, so this shows only that
        // no stand-up is active 5 s after landing.
        Assert.Null(GameObject.Find("MainStandUp"));
        Assert.True(level.UI.LevelComplete.activeSelf);
    }

    [Fact]
    public void AnOnlyRagContactGoesStraightToTheRagdollAndLevelComplete()
    {
        Level level = Load();
        // An OnlyRag contact puts the ragdoll in with no time elapsed; the ground contact then
        // completes the level 4.5 s later without any stand-up.
        level.Vehicle.SendMessage("OnTriggerEnter", Level.Trigger("OnlyRag"));
        Assert.NotNull(GameObject.Find("MainRagdoll"));
        level.Vehicle.SendMessage("OnTriggerEnter", Level.Trigger("Ground"));
        Seconds(4.5f);
        Assert.Null(GameObject.Find("MainStandUp"));
        Assert.True(level.UI.LevelComplete.activeSelf);
    }

    [Fact]
    public void CrossingTheFinishLineTumblesTheVehicleThenHandsBackTheMainCamera()
    {
        Level level = Load();
        // Crossing the finish frees the body and sets its z velocity to 5 at once; the crash
        // camera takes over on the next frame and hands back after 1.5 s.
        level.Finish.gameObject.SendMessage("OnTriggerEnter", level.RiderCollider);
        Rigidbody body = level.Vehicle.GetComponent<Rigidbody>();
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.Equal(5, body.velocity.z);
        Assert.False(level.Controls.gameObject.activeSelf || level.UI.PauseBg.activeSelf);
        Assert.Equal("PlayerScreaming", Audio.instance.ButtonClick.clip.name);
        Frames();
        Assert.True(level.CrashCamera.activeSelf);
        Assert.False(level.MainCamera.GetComponent<Camera>().enabled);
        Assert.True(LooksAt(level.CrashCamera.transform, level.Vehicle.transform));
        Seconds(1.5f);
        Assert.True(level.MainCamera.GetComponent<Camera>().enabled);
        Assert.False(level.CrashCamera.activeSelf);
        float torque = level.Move.wheels[0].motorTorque;
        EngineHost.SetAxis("Vertical", 1);
        Frames();
        // Vertical input after the crash is expected to leave torque unchanged, so input no longer
        // drives the wheels.
        Assert.Equal(torque, level.Move.wheels[0].motorTorque);
    }

    [Fact]
    public void TheRiderLeavesOnAParachuteThatOpensIntoTryAgain()
    {
        Level level = Load();
        // The main camera is placed first so the test can check that the parachute camera takes
        // over that exact spot.
        level.MainCamera.transform.position = new Vector3(1, 2, 3);
        level.ParachuteTrigger.gameObject.SendMessage("OnTriggerEnter", level.RiderCollider);
        Assert.Null(level.Rider.transform.parent);
        Assert.True(level.Rider.activeInHierarchy);
        Assert.NotNull(level.Rider.GetComponent<Rigidbody>());
        Assert.False(level.Vehicle.activeSelf || level.MainCamera.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), level.ParachuteCamera.transform.position);
        GameObject parachute = GameObject.Find("Parachute");
        Frames();
        Assert.Equal("PlayerSafe", Audio.instance.ButtonClick.clip.name);
        Assert.False(level.Controls.gameObject.activeSelf);

        parachute.GetComponent<ParachuteOpen>().ParacuteOpen();
        Assert.Equal(0.8f, parachute.transform.GetChild(0).localScale.x, 3);
        Assert.Equal(1, parachute.GetComponent<Rigidbody>().drag);
        // The found parachute's drag becomes 1 while ParachutePrefab keeps 0, so they are
        // different objects and opening changes only the found one.
        Assert.Equal(0, level.ParachuteTrigger.ParachutePrefab.GetComponent<Rigidbody>().drag);
        Seconds(3);
        Assert.True(level.UI.TryAgain.activeSelf);
    }

    [Fact]
    public void OneRandomObstacleAndOneRandomLocationAreSwitchedOn()
    {
        Level level = Load();
        // Exactly one obstacle and one location are expected active, whichever ones the random
        // draw picks.
        Assert.Single(level.Dashing.DashObjs, o => o.activeSelf);
        Assert.Single(level.Dashing.Locations, o => o.activeSelf);
    }

    [Fact]
    public void SomeLevelsGetTheObstacleButNoRandomLocation()
    {
        ThirdPersonController.LevelNum = 2;
        Level level = Load();
        Assert.Single(level.Dashing.DashObjs, o => o.activeSelf);
        Assert.DoesNotContain(level.Dashing.Locations, o => o.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndItsButtonsResumeToggleRetryAndGoHome()
    {
        Level level = Load();
        // Pausing zeroes the time scale, the listener volume and the vehicle sound, and Time.time
        // is then expected not to move across five frames.
        level.UI.CallPauseBG();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Audio.instance.VehicleSound.volume);
        float time = Time.time;
        Frames(5);
        Assert.Equal(time, Time.time);
        level.Pause.OnResumeClick();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Audio.instance.VehicleSound.volume);
        Assert.False(level.UI.PauseBg.activeSelf);

        level.UI.CallPauseBG();
        // The volume button stores 0 under "Audio", and a later resume keeps the listener at 0
        // instead of restoring 1; a second press stores 1 again.
        level.Pause.OnVolumeButtonClick();
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        level.Pause.OnResumeClick();
        Assert.Equal(0, AudioListener.volume);
        level.UI.CallPauseBG();
        level.Pause.OnVolumeButtonClick();
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        // Retry from pause is expected to restore a time scale of 1 once the reloaded level has
        // run a frame; Home is then called on the new Level in this.level.
        level.Pause.OnRetryClick();
        Frames();
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(level, this.level);
        this.level.Pause.OnHomeClick();
        Frames();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelCompletePaysAndCountsAndItsButtonsDoTheirPart()
    {
        LevelCompleteHandler complete = Load().Complete;
        level.UI.CallLevelCompleteBg();
        // The reward is read back from the panel text and must lie between 500 and 999; cash, the
        // total text and the logged score all carry that same number.
        int reward = int.Parse(complete.RewardCashText.text);
        Assert.InRange(reward, 500, 999);
        Assert.Equal(reward, Cash);
        Assert.Equal(reward.ToString(), complete.TotalCash.text);
        Assert.True(Logged("score pushed: " + reward));
        // Unlock-all stays at full scale while the offer is unbought; the completion counter reads
        // 1 after a frame, and the stars and play button appear after 1.5 s.
        Assert.Equal(Vector3.one, complete.UnlockAllVehicles.transform.localScale);
        Frames();
        Assert.Equal(1, PlayerPrefs.GetInt("LCCount"));
        Seconds(1.5f);
        Assert.True(complete.RewardStar1.activeSelf && complete.PlayButton.activeSelf);

        // Worked through with a reward of 650: double reward makes cash 1300 and disables its
        // button, free cash shows 1800, and unlock-all only logs "product 1 not made", leaving
        // cash at 1800.
        complete.OnDoubleRewardClick();
        Assert.Equal(2 * reward, Cash);
        Assert.False(complete.DoubleRewardButton.GetComponent<Button>().interactable);
        complete.OnFreeCashClick();
        Assert.Equal((2 * reward + 500).ToString(), complete.TotalCash.text);
        complete.OnUnlockAllVehiclesClick();
        Assert.True(Logged("product 1 not made"));
        Assert.Equal(2 * reward + 500, Cash);
        // Like and share are checked with the network reported reachable, where they log an opened
        // URL and a share.
        EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        complete.FLike();
        complete.FShare();
        Assert.True(Logged("OpenURL") && Logged("Share to Facebook"));
        complete.OnNextClick();
        Assert.True(complete.CongratsBG.activeSelf);
        complete.OnHomeClick();
        Frames();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StarsFollowTheRewardBrackets()
    {
        LevelCompleteHandler complete = Load().Complete;
        // seen is indexed by star count, so slot 0 stays unused; over 40 passes the test expects
        // each of the three brackets at least once.
        bool[] seen = new bool[4];
        for (int i = 0; i < 40; i++)
        {
            // Stars and panel are switched off first, so each pass reads only the stars set after
            // the panel reopens.
            level.UI.LevelComplete.SetActive(false);
            complete.RewardStar1.SetActive(false);
            complete.RewardStar2.SetActive(false);
            complete.RewardStart3.SetActive(false);
            level.UI.LevelComplete.SetActive(true);
            Seconds(1.5f);
            int reward = int.Parse(complete.RewardCashText.text);
            // Brackets: 900 and up gives three stars, 700 to 899 two, below 700 one; e.g. 750
            // shows RewardStar1 and RewardStar2 but not RewardStart3.
            int stars = reward >= 900 ? 3 : reward >= 700 ? 2 : 1;
            seen[stars] = true;
            Assert.True(complete.RewardStar1.activeSelf);
            Assert.Equal(stars >= 2, complete.RewardStar2.activeSelf);
            Assert.Equal(stars == 3, complete.RewardStart3.activeSelf);
        }
        Assert.True(seen[1] && seen[2] && seen[3]);
    }

    [Fact]
    public void CompletionCountsUnlockAchievementsAndOpenRateAndSharePopups()
    {
        // With the counter preset to 1, completion opens the rate popup with no share popup and no
        // achievement; with 14 it opens the share popup instead and logs achievement 8.
        PlayerPrefs.SetInt("LCCount", 1);
        Load().UI.CallLevelCompleteBg();
        Seconds(1.5f);
        Assert.True(level.UI.RateBg.activeSelf);
        Assert.False(level.UI.ShareBg.activeSelf);
        Assert.False(Logged("achievement unlocked"));
        level.Complete.OnNextClick();
        Frames();
        Assert.Equal("VehicleSelection", SceneManager.GetActiveScene().name);

        PlayerPrefs.SetInt("LCCount", 14);
        Load().UI.CallLevelCompleteBg();
        Seconds(1.5f);
        Assert.True(level.UI.ShareBg.activeSelf);
        Assert.False(level.UI.RateBg.activeSelf);
        Assert.True(Logged("achievement unlocked: 8"));
    }

    [Fact]
    public void TryAgainPaysAHundredEachOpeningAndItsButtonsDoTheirPart()
    {
        tryAgainHandler tryAgain = Load().TryAgain;
        // Each opening pays 100: cash 100, double makes 200, free cash adds 500 for 700, and
        // reopening after hiding the panel adds 100 for 800.
        level.UI.CallTryAgainBg();
        Assert.Equal(100, Cash);
        Assert.Equal("100", tryAgain.TotalCash.text);
        Seconds(1.02f);
        Assert.True(tryAgain.PlayButton.activeSelf);
        tryAgain.OnDoubleRewardClick();
        Assert.Equal("200", tryAgain.TotalCash.text);
        Assert.False(tryAgain.DoubleRewardButton.GetComponent<Button>().interactable);
        tryAgain.OnFreeCashClick();
        Assert.Equal("700", tryAgain.TotalCash.text);
        tryAgain.UnlockAllVehiclesClick();
        Assert.True(Logged("product 1 not made"));
        EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        tryAgain.FLike();
        tryAgain.FShare();
        Assert.True(Logged("OpenURL") && Logged("Share to Facebook"));

        level.UI.TryAgain.SetActive(false);
        level.UI.CallTryAgainBg();
        Assert.Equal(800, Cash);
        tryAgain.OnTryAgainNext();
        Frames();
        Assert.Equal("VehicleSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BothPanelsOpenWithNoAudioAlive()
    {
        Level level = Load();
        // With no Audio instance alive, both panels must still open.
        Audio.instance = null;
        level.UI.CallLevelCompleteBg();
        level.UI.CallTryAgainBg();
        Assert.True(level.UI.LevelComplete.activeSelf && level.UI.TryAgain.activeSelf);
    }

    [Fact]
    public void LikeWithoutInternetToastsOnBothPanels()
    {
        Level level = Load();
        // With reachability not set here, each panel's like is expected to toast "No Internet"
        // once, two toasts in all, and open no URL.
        level.Complete.FLike();
        level.TryAgain.FLike();
        Assert.False(Logged("OpenURL"));
        Assert.Equal(2, Times("Toast: No Internet"));
    }

    [Fact]
    public void UnlockAllHidesOnBothPanelsOnceTheOfferIsBought()
    {
        // With the offer pref set before loading, both panels hide unlock-all by scaling it to
        // zero.
        PlayerPrefs.SetInt("Offer", 1);
        Level level = Load();
        level.UI.CallLevelCompleteBg();
        level.UI.CallTryAgainBg();
        Assert.Equal(Vector3.zero, level.Complete.UnlockAllVehicles.transform.localScale);
        Assert.Equal(Vector3.zero, level.TryAgain.UnlockAllVehicles.transform.localScale);
    }
}
