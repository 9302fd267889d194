/*
 * Tests of the showroom and of leaving it for a level. They cover the daily-bonus pickup and its
 * pay ladder and timing, the offer buttons, vehicle selection by facing, the unlock paths by cash,
 * video and share, starting a drive, and the weekend offer. The constructor hooks scene loading: a
 * VehicleSelection load builds a Showroom into room, and any other scene except "menu" builds a
 * Level into level, so a drive started from the showroom yields a level to inspect. Load returns
 * the showroom two frames after asking for it. Select drives the controller purely by turning the
 * player.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShowroomTests : World
{
    Showroom room;
    Level level;

    public ShowroomTests()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "VehicleSelection")
            {
                room = new Showroom();
            }
            else if (scene.name != "menu")
            {
                level = new Level();
            }
        };
    }

    Showroom Load()
    {
        SceneManager.LoadScene("VehicleSelection");
        Frames(2);
        return room;
    }

    /// <summary>
    /// The player faces away for one frame before facing the named vehicle, so each selection
    /// starts from nothing being faced. Passing null turns away and then stays away.
    /// </summary>
    void Select(string vehicle)
    {
        room.Face(null);
        Frames();
        room.Face(vehicle);
        Frames();
    }

    [Fact]
    public void FirstVisitForcesTheBonusOpenTypesTheIntroAndPaysTheClaim()
    {
        // This is a first visit with no stored bonus step. The home button is hidden, the setup is
        // shown, the controls are blocked, and the first payment is shown as 1000.
        DailyBonus bonus = Load().Bonus;
        Assert.False(bonus.HomeButton.activeSelf);
        Assert.True(bonus.DailyBonusSetUp.activeSelf);
        Assert.False(bonus.Controls.activeSelf);
        Assert.True(bonus.UnlockAllVehiclesButton.activeSelf && bonus.BunchOfSix.activeSelf);
        Assert.Equal("1000", bonus.CashPlane.GetComponent<TextMesh>().text);

        // The intro is typed over time. Half a second in, the text is a proper prefix of the line,
        // and by 4 seconds both lines are complete. The controls unlock only after about 14
        // seconds, and the weekend offer is seen open about a second after that.
        Seconds(0.5f);
        string typed = bonus.TextObj.GetComponent<TextMesh>().text;
        Assert.True(typed.Length > 3 && typed.Length < 18 && "Hi my name is Rose".StartsWith(typed));
        Seconds(3.5f);
        Assert.Equal("Hi my name is Rose", typed = bonus.TextObj.GetComponent<TextMesh>().text);
        Assert.Equal("Hi Rose! It’s Max.", bonus.MaxTextObj.GetComponent<TextMesh>().text);
        Assert.False(bonus.Controls.activeSelf);
        Seconds(10);
        Assert.True(bonus.Controls.activeSelf);
        Seconds(1.1f);
        Assert.True(room.Offer.gameObject.activeSelf);

        // SendMessage calls the pickup's trigger handlers directly with the player's collider.
        // Entering shows the claim button and leaving hides it.
        bonus.gameObject.SendMessage("OnTriggerEnter", room.PlayerCollider);
        Assert.True(bonus.ClaimButton.activeSelf);
        bonus.gameObject.SendMessage("OnTriggerExit", room.PlayerCollider);
        Assert.False(bonus.ClaimButton.activeSelf);
        // The first claim pays 1000 into the player's cost label and stores step 1. It re-enables
        // the home button and switches the pickup's collider off.
        bonus.BonusCollect();
        Assert.Equal(1000, Cash);
        Assert.Equal("1000", room.Player.TotalCost.text);
        Assert.Equal(1, PlayerPrefs.GetInt("DailyBonus"));
        Assert.True(bonus.HomeButton.activeSelf);
        Assert.False(bonus.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void LadderPaysStepPlusOneThousandAndSevenThousandFromStepSix()
    {
        // With step 1 stored, each claim pays one thousand more than the current step: 2000, then
        // 3000, and so on. From step 6 each claim pays 7000 and the step no longer rises, so seven
        // claims end on 6.
        PlayerPrefs.SetInt("DailyBonus", 1);
        DailyBonus bonus = Load().Bonus;
        foreach (int pay in new[] { 2000, 3000, 4000, 5000, 6000, 7000, 7000 })
        {
            int before = Cash;
            bonus.BonusCollect();
            Assert.Equal(pay, Cash - before);
        }
        Assert.Equal(6, PlayerPrefs.GetInt("DailyBonus"));
    }

    [Fact]
    public void PickupReopensOnlyADayAfterTheLastClaim()
    {
        PlayerPrefs.SetInt("DailyBonus", 3);
        // The claim time is stored in the invariant format. Twenty-three hours ago keeps the
        // pickup shut, and twenty-five hours ago reopens it, showing 4000 for stored step 3.
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-23).ToString(CultureInfo.InvariantCulture));
        Assert.False(Load().Bonus.GiftBox.activeSelf);
        Assert.False(room.Bonus.GetComponent<BoxCollider>().enabled);

        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-25).ToString(CultureInfo.InvariantCulture));
        DailyBonus bonus = Load().Bonus;
        Assert.True(bonus.GiftBox.activeSelf);
        Assert.True(bonus.GetComponent<BoxCollider>().enabled);
        Assert.Equal("4000", bonus.CashPlane.GetComponent<TextMesh>().text);

        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // The claim is made under German number and date formatting and read back under US
            // formatting. The pickup must stay shut, so the stored time has to parse as recent
            // whatever the current culture is. The finally block restores the culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            bonus.BonusCollect();
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Assert.False(Load().Bonus.GiftBox.activeSelf);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void OfferButtonsHideOnceTheirProductIsBought()
    {
        // A stored Offer flag hides both offer buttons. A stored BunchSix flag alone hides only
        // the bunch-of-six button.
        PlayerPrefs.SetInt("Offer", 1);
        DailyBonus bonus = Load().Bonus;
        Assert.False(bonus.UnlockAllVehiclesButton.activeSelf || bonus.BunchOfSix.activeSelf);
        PlayerPrefs.SetInt("Offer", 0);
        PlayerPrefs.SetInt("BunchSix", 1);
        bonus = Load().Bonus;
        Assert.True(bonus.UnlockAllVehiclesButton.activeSelf);
        Assert.False(bonus.BunchOfSix.activeSelf);
    }

    [Fact]
    public void FacingAVehicleSelectsItAndWalkingAwayClearsTheShowroom()
    {
        ThirdPersonController player = Load().Player;
        // The wheelchair is unlocked at start, so facing it shows Play.
        Select("WheelChair");
        Assert.True(player.PlayButton.activeSelf);

        // DustBin is a cash vehicle: panel 0 opens and a salesperson clone appears. Renaming the
        // clone and stepping a frame shows that no second clone is made while the same vehicle is
        // faced.
        Select("DustBin");
        Assert.True(player.UnlockDescriptions[0].activeSelf);
        GameObject salesperson = GameObject.Find("SalesGirl(Clone)");
        salesperson.name = "Seen";
        Transform model = room.Display.transform.GetChild(0);
        float yaw = model.eulerAngles.y;
        Frames();
        Assert.Null(GameObject.Find("SalesGirl(Clone)"));
        // The model turns by the base rotate speed each frame, so its yaw should be 2 degrees
        // higher, compared to three decimal places.
        Assert.Equal(yaw + 2, model.eulerAngles.y, 3);
        // A name that matches no vehicle closes the cash panel and destroys the salesperson clone.
        room.Face("Wall");
        Frames();
        Assert.False(player.UnlockDescriptions[0].activeSelf);
        Assert.False(salesperson);
        Select("DustBin");
        Assert.True(player.UnlockDescriptions[0].transform.GetChild(0).gameObject.activeSelf);

        // BathTub is unlocked by videos. It opens panel 2's inner panel and the watch button,
        // shows 2 videos left and shows a price of 2000.
        Select("BathTub");
        Assert.True(player.UnlockDescriptions[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.True(player.WatchVideoButton[0].activeSelf);
        Assert.Equal("2", player.WatchVideoCount.text);
        Assert.Equal("2000", player.VehicleAmount.text);

        Select(null);
        Assert.False(player.PlayButton.activeSelf || player.UnlockDescriptions[0].activeSelf);
        Assert.False(player.UnlockDescriptions[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(salesperson);

        // Once BathTub is unlocked, facing it shows Play, and Home returns to the menu one frame
        // later.
        CostsManager.UnLockVehicle("BathTub");
        Select("BathTub");
        Assert.True(player.PlayButton.activeSelf);
        player.OnHomeClick();
        Frames();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CashAndWatchOnlyVehiclesUseTheirOwnPanels()
    {
        ThirdPersonController player = Load().Player;
        // Toilet opens only panel 1 and still brings a salesperson.
        Select("Toilet");
        Assert.True(player.UnlockDescriptions[1].activeSelf);
        Assert.False(player.UnlockDescriptions[0].activeSelf || player.UnlockDescriptions[2].activeSelf);
        Assert.NotNull(GameObject.Find("SalesGirl(Clone)"));

        // The watch button is switched on by hand first, to show that facing TrashCart, a
        // cash-priced vehicle shown on panel 2, hides it again. Its price is 4500.
        player.WatchVideoButton[0].SetActive(true);
        Select("TrashCart");
        Assert.True(player.UnlockDescriptions[2].activeSelf);
        Assert.False(player.WatchVideoButton[0].activeSelf);
        Assert.Equal("4500", player.VehicleAmount.text);
    }

    [Fact]
    public void AfterTheFirstCompletedLevelThePlayerStartsAtAMarker()
    {
        // With one completed level stored, the player is placed at a marker 20 units to one side.
        PlayerPrefs.SetInt("LCCount", 1);
        ThirdPersonController player = Load().Player;
        Assert.Equal(20, Math.Abs(player.transform.position.x));
    }

    [Fact]
    public void BuyingWithEnoughCashUnlocksAndGivesTheVehiclesAchievement()
    {
        // Toilet costs 3000 here: 3500 minus 3000 leaves 500. The purchase also unlocks
        // achievement 2 and shows Play.
        CostsManager.AddCash(3500);
        ThirdPersonController player = Load().Player;
        Select("Toilet");
        player.VehicliBuyButtonClick();
        Assert.Equal(500, Cash);
        Assert.True(CostsManager.IsVUnLocked("Toilet"));
        Assert.True(player.PlayButton.activeSelf);
        Assert.True(Logged("achievement unlocked: 2"));
    }

    [Fact]
    public void TooLittleCashToastsAndChangesNothing()
    {
        // 100 is less than the DustBin price, so the purchase only logs a toast: cash, the lock
        // and the Play button are unchanged.
        CostsManager.AddCash(100);
        ThirdPersonController player = Load().Player;
        Select("DustBin");
        player.VehicliBuyButtonClick();
        Assert.True(Logged("Toast: Insufficient Cash"));
        Assert.Equal(100, Cash);
        Assert.False(CostsManager.IsVUnLocked("DustBin"));
        Assert.False(player.PlayButton.activeSelf);
    }

    [Fact]
    public void EachWatchedVideoLowersTheCountAndTheLastUnlocks()
    {
        ThirdPersonController player = Load().Player;
        Select("BathTub");
        // A frame runs after each video so the count label refreshes. The count goes from 2 to 1
        // with the vehicle still locked, and the second video unlocks it.
        player.VideoCouneDecrementOnCilck();
        Frames();
        Assert.Equal("1", player.WatchVideoCount.text);
        Assert.False(CostsManager.IsVUnLocked("BathTub"));
        player.VideoCouneDecrementOnCilck();
        Frames();
        Assert.True(CostsManager.IsVUnLocked("BathTub"));
        Assert.True(player.PlayButton.activeSelf);
    }

    [Fact]
    public void SharingUnlocksTheVehicleWithInternet()
    {
        // Sharing is allowed only while the network reports it is reachable. The next test keeps
        // the default reachability and expects the no-internet toast instead.
        EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        ThirdPersonController player = Load().Player;
        Select("KidKart");
        player.WhatsappShareToUnlokVehicle();
        Select("Sofa");
        player.FBShareToUnlockVehicle();
        Assert.True(Logged("Share to WhatsApp") && Logged("Share to Facebook"));
        Assert.True(CostsManager.IsVUnLocked("KidKart") && CostsManager.IsVUnLocked("Sofa"));
    }

    [Fact]
    public void SharingWithoutInternetToastsAndLeavesTheVehicleLocked()
    {
        ThirdPersonController player = Load().Player;
        Select("Sofa");
        player.WhatsappShareToUnlokVehicle();
        player.FBShareToUnlockVehicle();
        Assert.True(Logged("Toast: No Internet Connection"));
        Assert.False(CostsManager.IsVUnLocked("Sofa"));
    }

    [Fact]
    public void StartingADriveLoadsAWorldWithOnlyTheChosenVehicle()
    {
        ThirdPersonController player = Load().Player;
        player.OnPlusClick();
        player.BunchOfSixClick();
        player.UnlockAllVehiclesClick();
        Assert.True(player.StoreBg.activeSelf && player.BunchOfWheelsBg.activeSelf);
        // The unlock-all click is expected to log that product 1 was not made, while the store and
        // wheels panels are open.
        Assert.True(Logged("product 1 not made"));

        Select("WheelChair");
        // Starting the drive records the vehicle name, shows loading and mutes the music. Two
        // frames later, the world named for the current level number is active and the hook has
        // built a Level. In it, only the wheelchair is active, the gameplay music plays unmuted at
        // 0.6, and the ads call is logged for that level.
        player.StartDriveClick();
        Assert.Equal("WheelChair", ThirdPersonController.currentVehicleName);
        Assert.True(player.Loading.activeSelf);
        Assert.True(Audio.instance.MenuGamePlay.mute);
        Frames(2);
        Assert.Equal(player.Worlds[ThirdPersonController.LevelNum], SceneManager.GetActiveScene().name);
        Assert.True(level.Vehicle.activeSelf);
        Assert.False(level.Inst.Vehicles[0].activeSelf);
        Assert.Equal("GamePlay", Audio.instance.MenuGamePlay.clip.name);
        Assert.Equal(0.6f, Audio.instance.MenuGamePlay.volume);
        Assert.False(Audio.instance.MenuGamePlay.mute);
        Assert.True(Logged("Ads status InGame level " + ThirdPersonController.LevelNum));
    }

    [Fact]
    public void AVehicleNameNoListHoldsShowsDrivesAndSoundsNothing()
    {
        ThirdPersonController player = Load().Player;
        // Lamp is in no vehicle list, so facing it opens nothing, and the video click asks for no
        // rewarded video.
        Select("Lamp");
        player.VideoCouneDecrementOnCilck();
        Assert.False(player.PlayButton.activeSelf || player.UnlockDescriptions[0].activeSelf || player.UnlockDescriptions[2].activeSelf);
        Assert.False(Logged("rewarded video"));

        ThirdPersonController.currentVehicleName = "Lamp";
        PlayerMove.CameraShift = true;
        // The level is built directly rather than through a scene load, with Lamp as the current
        // vehicle and CameraShift turned on. No vehicle becomes active, and no vehicle sound clip
        // is set.
        Level lampLevel = new Level();
        Frames();
        Assert.False(lampLevel.Vehicle.activeSelf);
        lampLevel.Inst.SetSoundToVeh();
        Assert.Null(Audio.instance.VehicleSound.clip);
    }

    [Fact]
    public void WeekendOfferOpensOnEveryThirdCheckWithTheStoredPrices()
    {
        PlayerPrefs.SetString("unlock_all_vehicles", "$4.99");
        ThirdPersonController player = Load().Player;
        // World starts the weekend count at 3, so the first check opens the offer with the stored
        // price, "BUY" and the discount text. Buying logs that product 8 was not made, closes the
        // offer and leaves the Offer flag at 0.
        player.WeekendCheck();
        Assert.True(room.Offer.gameObject.activeSelf);
        Assert.Equal("$4.99", room.Offer.OldAmount.text);
        Assert.Equal("BUY", room.Offer.NewAmount.text);
        Assert.Equal(AdsManager.Instance.discountDescription, room.Offer.External.text);
        room.Offer.OnNewAmountClick();
        Assert.True(Logged("product 8 not made"));
        Assert.False(room.Offer.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Offer"));

        // After that, two checks keep the offer shut and the third opens it again. The back button
        // closes it.
        player.WeekendCheck();
        player.WeekendCheck();
        Assert.False(room.Offer.gameObject.activeSelf);
        player.WeekendCheck();
        Assert.True(room.Offer.gameObject.activeSelf);
        room.Offer.OnBackButtonClick();
        Assert.False(room.Offer.gameObject.activeSelf);
    }

    [Fact]
    public void WeekendOfferStaysShutOnceAnythingIsBought()
    {
        ThirdPersonController player = Load().Player;
        // Owning all vehicles keeps the offer shut. So does a stored Offer flag, even with the
        // count moved on to 6.
        PlayerPrefs.SetInt("AllVeh", 1);
        player.WeekendCheck();
        Assert.False(room.Offer.gameObject.activeSelf);
        PlayerPrefs.SetInt("AllVeh", 0);
        PlayerPrefs.SetInt("Offer", 1);
        ThirdPersonController.WeekendCount = 6;
        player.WeekendCheck();
        Assert.False(room.Offer.gameObject.activeSelf);
    }
}
