/*
 * Runs a vehicle-selection scene in which the player walks up to vehicles and picks one to play.
 * On every frame a short forward ray from the chest checks for a vehicle that CostsManager
 * recognises. FindHitGameObj then chooses which unlock panel or play button to show, spins the
 * vehicle, and spawns the SalesPersons prefab once. When the ray misses, Update hides the panels,
 * destroys the spawned objects and re-arms CanInstantiate. The click handlers (cash buy, rewarded
 * video, share, purchase, play, home) all read the shared hit field, so they act on whichever
 * vehicle the latest raycast found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Expects to sit on the player object: this transform's forward aims the ray, its position anchors
/// spawned objects, and the live component is published through the static instance.
/// </summary>
public class ThirdPersonController : MonoBehaviour
{

    /// <summary>
    /// Origin of the selection ray; only its position is used, while the direction comes from this
    /// object's forward.
    /// </summary>
    public GameObject Chest;
    /// <summary>
    /// Result of the latest raycast, shared by Update, FindHitGameObj and every click handler;
    /// handlers read hit.collider.name to know which vehicle they act on.
    /// </summary>
    RaycastHit hit;

    /// <summary>
    /// Used by fixed slot: 0 for DustBin, 1 for Toilet and 2 for every video-unlock vehicle. Each
    /// entry needs at least one child, because child 0 is toggled throughout, and the array needs
    /// at least three entries for the video cases.
    /// </summary>
    public GameObject[] UnlockDescriptions;
    /// <summary>
    /// Buttons that most video-unlock cases switch on and that TrashCart, WoodenBody and Train
    /// switch off.
    /// </summary>
    public GameObject[] WatchVideoButton;
    /// <summary>
    /// Shows the video count for the faced vehicle as returned by CostsManager.GetVideoCount.
    /// </summary>
    public Text WatchVideoCount;
    /// <summary>
    /// Shows the faced vehicle's price from CostsManager.GetVehiclesCost.
    /// </summary>
    public Text VehicleAmount;
    /// <summary>
    /// Shows available cash; refreshed in Start, by CashUpdate on every hit frame and inside the
    /// video cases.
    /// </summary>
    public Text TotalCost;
    /// <summary>
    /// Degrees added to the faced vehicle's yaw per frame, so spin speed scales with frame rate: a
    /// value of 2 at 60 fps turns 120 degrees per second.
    /// </summary>
    public float BaseRotateSpeed;


    /// <summary>
    /// Prefab instantiated by SalesGirlInst; the live copy is kept in Temp.
    /// </summary>
    public GameObject SalesPersons;
    /// <summary>
    /// TextMesh that PlayerSpeak types into.
    /// </summary>
    public GameObject TextObj;
    /// <summary>
    /// Hidden when PlayerSpeak finishes typing.
    /// </summary>
    public GameObject PlaneObj;
    /// <summary>
    /// Shown on the play branches of FindHitGameObj and after a cash purchase, and hidden on every
    /// frame the ray misses.
    /// </summary>
    public GameObject PlayButton;
    /// <summary>
    /// Activated by StartDriveClick right after the scene load is requested.
    /// </summary>
    public GameObject Loading;
    public GameObject StoreBg;
    public GameObject OurCamera;
    public GameObject WeekendOfferBG;
    public GameObject BunchOfWheelsBg;
    public GameObject BunchOfSixWheelsButton;
    /// <summary>
    /// Particle prefab spawned at the pose of the faced vehicle's first child; SalesGirlInst skips
    /// it for Train.
    /// </summary>
    public GameObject InstantiateParticle; 

    /// <summary>
    /// Candidate spawn points; Start moves the player onto a random one when LCCount is 1.
    /// </summary>
    public GameObject[] WhaNFB;
    /// <summary>
    /// Static, so the count keeps its value across scene loads for the session; it starts at 3, so
    /// the first WeekendCheck call already lands on a multiple of 3.
    /// </summary>
    public static int WeekendCount = 3;
    /// <summary>
    /// Scene names loaded by StartDriveClick. As a public serialized field, a value set in the
    /// Inspector replaces this initializer.
    /// </summary>
    public string[] Worlds = { "Beach", "City", "Desert", "Flush", "Blender", "Jungle" };
    /// <summary>
    /// Static, so it keeps the chosen vehicle's name after StartDriveClick loads another scene.
    /// </summary>
    public static string currentVehicleName;
    /// <summary>
    /// Index into Worlds of the scene chosen by StartDriveClick; static for the same reason as
    /// currentVehicleName.
    /// </summary>
    public static int LevelNum;
    /// <summary>
    /// Typed out one character at a time by PlayerSpeak.
    /// </summary>
    private string PlayerWords = " Wow I would like to try!";
    /// <summary>
    /// Scratch vector used to flatten Temp's rotation in FindHitGameObj.
    /// </summary>
    Vector3 V;

    /// <summary>
    /// Set on every frame the ray hits a vehicle, to the name of the hit object.
    /// </summary>
    public static string SString;
    /// <summary>
    /// Holds the name of the vehicle faced when VideoCouneDecrementOnCilck ran, stored before any
    /// rewarded video is requested.
    /// </summary>
    public static string MYSTRING;
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays unset until this component's first Start
    /// has run.
    /// </summary>
    public static ThirdPersonController instance;

    /// <summary>
    /// Temp is the live SalesPersons copy and TempParticle the live particle; Update destroys both
    /// on the first miss frame after they were spawned.
    /// </summary>
    private GameObject Temp, TempParticle;
    /// <summary>
    /// Gate for SalesGirlInst: cleared when it spawns and set again on every miss frame, so at most
    /// one spawn happens per approach to a vehicle.
    /// </summary>
    public bool CanInstantiate;

    /// <summary>
    /// Creates the Offer key with 0 on first run so WeekendCheck reads an explicit value; an
    /// existing value is left untouched.
    /// </summary>
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("Offer"))
        {
            PlayerPrefs.SetInt("Offer", 0);
        }
    }
    /// <summary>
    /// When LCCount is 1 the player is teleported to a random WhaNFB point and the daily-bonus
    /// controls are enabled if that instance exists; in every case the cash text is filled and
    /// instance is published.
    /// </summary>
    void Start()
    {
        // GetInt returns 0 for a missing key, so a first run with no LCCount skips the teleport.
        if (PlayerPrefs.GetInt("LCCount") == 1)
        {
            // Integer Random.Range excludes the maximum, so with 4 points the index is 0 to 3;
            // with an empty array the index 0 is out of range and this line throws.
            GameObject A = WhaNFB[UnityEngine.Random.Range(0, WhaNFB.Length)];
            this.gameObject.transform.position = A.transform.position;
            // Unity's object truth test skips the call when no DailyBonus instance is set or it
            // has been destroyed.
            if (DailyBonus.instance)
            {
                DailyBonus.instance.Controls.SetActive(true);
            }
        }
        // Filled before the first Update so the cash shows even before any vehicle is faced.
        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
        instance = this;
    }
    public void OnPlusClick()
    {
        StoreBg.SetActive(true);
    }
    /// <summary>
    /// Shows the weekend offer only when the count is a multiple of 3, the Offer and AllVeh prefs
    /// are both 0 and the discount flag is on. The count rises on every call whether or not the
    /// panel showed: starting from 3, call one (3) can show, calls two and three (4, 5) cannot, and
    /// call four (6) can again.
    /// </summary>
    public void WeekendCheck()
    {
        if (WeekendCount % 3 == 0 && PlayerPrefs.GetInt("Offer") == 0 && AdsManager.Instance.isDiscountOn && PlayerPrefs.GetInt("AllVeh") == 0)
        {
            WeekendOfferBG.SetActive(true);
        }
        WeekendCount++;
    }
    public void BunchOfSixClick()
    {
        BunchOfWheelsBg.SetActive(true);
    }

    /// <summary>
    /// Polls the selection ray every frame: a vehicle hit refreshes panels and cash text, and a
    /// miss resets the UI and tears down spawned objects.
    /// </summary>
    void Update()
    {

        // The ray is 1.5 units long, cast from the Chest object along this transform's forward.
        // The player must face a vehicle at close range to select it; anything else counts as a
        // miss.
        if (Physics.Raycast(Chest.transform.position, transform.forward, out hit, 1.5f) && CostsManager.IsVehicle(hit.collider.name))
        {
            // Component.name and GameObject.name return the same string, so S matches the
            // hit.collider.name lookups the switch cases make.
            FindHitGameObj(hit.collider.gameObject.name);
            // Refreshes the cash text on every hit frame, so a purchase shows without extra calls.
            CashUpdate();
        }
        else
        {
            // Hiding the play button on every miss frame keeps it visible only while hit refers to
            // a vehicle, which StartDriveClick depends on.
            PlayButton.SetActive(false);
            // Re-arms SalesGirlInst so the next locked vehicle faced spawns its own SalesPersons
            // copy.
            CanInstantiate = true;
            if (CanInstantiate)
            {
                // Temp is set only by SalesGirlInst, so this cleanup runs only after a spawn; once
                // Destroy has taken effect, Unity's null test treats Temp as null and the block
                // stops repeating.
                if (Temp != null)
                {
                    Debug.LogError("Playbutton is off");
                    // Turns off child 0 of every description and the play button before the slot 0
                    // and slot 1 roots are hidden.
                    OffAll();
                    if (UnlockDescriptions[0].activeInHierarchy)
                    {
                        UnlockDescriptions[0].SetActive(false);
                    }
                    if (UnlockDescriptions[1].activeInHierarchy)
                    {
                        UnlockDescriptions[1].SetActive(false);
                    }
                    Temp.SetActive(false);
                    // Both spawned objects are removed; new ones are made only when SalesGirlInst
                    // next passes its CanInstantiate gate.
                    Destroy(Temp);
                    Destroy(TempParticle);
                }
            }
        }
    }

    /// <summary>
    /// Coroutine that appends PlayerWords to the TextMesh one character every 0.125 s and then
    /// hides PlaneObj; the 25 characters take about 3.1 seconds. Existing text is not cleared
    /// first, and it must be run through StartCoroutine.
    /// </summary>
    public IEnumerator PlayerSpeak()
    {
        string S = PlayerWords;

        for (int i = 0; i < S.Length; i++)
        {
            char C = S[i];
            // The wait follows each append, so the first character appears at once and PlaneObj is
            // hidden 0.125 s after the last one.
            TextObj.GetComponent<TextMesh>().text += C; yield return new WaitForSeconds(0.125f);
        }
        PlaneObj.SetActive(false);
    }

    /// <summary>
    /// Reads hit for the vehicle name, which is current because PlayButton is hidden on every miss
    /// frame. The world is picked at random from Worlds, and both results go into statics before
    /// the load.
    /// </summary>
    public void StartDriveClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        // Component.name gives the GameObject's name, so this is the same string FindHitGameObj
        // switched on.
        currentVehicleName = hit.collider.name;
        // Integer Random.Range excludes the upper bound, so with six worlds LevelNum is 0 to 5 and
        // always a valid index.
        LevelNum = UnityEngine.Random.Range(0, Worlds.Length);
        string NewLevel = Worlds[LevelNum];

        // LoadScene completes during the next frame, so the loading panel and the mute below still
        // run in this one.
        SceneManager.LoadScene(NewLevel);
        Loading.SetActive(true);
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.mute = true;
        }

    }
    /// <summary>
    /// Delegates to Purchaser with product index 1; no vehicle state changes here.
    /// </summary>
    public void UnlockAllVehiclesClick()
    {
        Purchaser.Instance.BuyProductID(1);
    }

    /// <summary>
    /// Requires network reachability before sharing; UnlockVeh runs as soon as WhatsAppShare
    /// returns, and nothing here checks a result from the share.
    /// </summary>
    public void WhatsappShareToUnlokVehicle()
    {
        // internetReachability only reports whether a network route exists, not that the share
        // will go through.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            CaltaVoLibHandler.Instance.WhatsAppShare("VehicleUnlocked");
            UnlockVeh();
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("No Internet Connection");
        }
    }

    /// <summary>
    /// Plays the click sound when Audio exists, then loads the scene named menu.
    /// </summary>
    public void OnHomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// Same pattern as the WhatsApp path but through FBShare; with no reachability only a toast is
    /// shown and nothing is unlocked.
    /// </summary>
    public void FBShareToUnlockVehicle()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            CaltaVoLibHandler.Instance.FBShare("VehicleUnlocked");
            UnlockVeh();
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("No Internet Connection");
        }
    }

    /// <summary>
    /// Called from Update on every hit frame and also usable from UI.
    /// </summary>
    public void CashUpdate()
    {
        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
    }

    /// <summary>
    /// Unlocks whatever vehicle hit currently names, so it depends on the ray being on a vehicle
    /// when it is called.
    /// </summary>
    public void UnlockVeh()
    {
        CostsManager.UnLockVehicle(hit.collider.name);
    }

    /// <summary>
    /// Called every frame while the ray hits a vehicle, so every branch here runs once per frame.
    /// Vehicles are matched by exact GameObject name, so renaming a vehicle in the scene drops it
    /// out of this switch.
    /// </summary>
    public void FindHitGameObj(String S)
    {
        // Kept in a static on every hit frame, so it always holds the latest faced name.
        SString = S;
        // Keeps the spawned SalesPersons copy turned toward the player on the vertical axis only.
        // LookAt aims it fully, then pitch and roll are zeroed so it stays upright; with the
        // player above it, LookAt tilts it and clearing x and z leaves only the yaw.
        if (Temp != null)
        {
            Temp.transform.LookAt(this.gameObject.transform);
            V = Temp.transform.eulerAngles;
            V.x = 0; V.z = 0;
            Temp.transform.eulerAngles = V;
        }
        // A switch on a null string matches no case, so this test only skips work.
        if (S != null)
        {
            switch (S)
            {
                // Free vehicle: only the play button is shown, with no panel, spin or spawn.
                case "WheelChair":
                    PlayButton.SetActive(true);
                    break;
                // Cash-only vehicle using description slot 0. While locked, the panel, spin and
                // one-time spawn run; once unlocked, the panel is hidden and play is shown.
                // VehicliBuyButtonClick completes this path.
                case "DustBin":
                    if (CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        // Child 0 is forced on as well, because OffAll and the buy handler switch
                        // it off separately from the panel root.
                        UnlockDescriptions[0].SetActive(true);
                        UnlockDescriptions[0].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        // SalesGirlInst spawns only on the first such frame; later frames pass its
                        // gate without effect.
                        SalesGirlInst(hit.collider.gameObject);
                    }
                    else
                    {
                        // Unlocked: play is offered and the slot 0 panel is hidden, but the
                        // vehicle keeps spinning.
                        PlayButton.SetActive(true);
                        UnlockDescriptions[0].SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                // Video-unlock vehicle using slot 2. The first branch needs both a positive video
                // count and a locked state; the else branch takes every other combination, showing
                // play and hiding the panel's child 0.
                case "BathTub":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        // The panel root and its child 0 are enabled on every frame;
                        // SetActive(true) on an object already active has no further effect.
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        // The three texts are rewritten every frame, so a finished video or
                        // purchase shows at once.
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        // Only inactive buttons are switched on, so visible ones are left as they
                        // are.
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        Debug.LogError("BBBBBBB");
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                // DashingCar through Stretcher below repeat the BathTub branch unchanged and
                // differ only in the name matched, so an edit to one has to be copied to each to
                // keep them alike.
                case "DashingCar":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "GoKarting":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "GrillBody":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "JCB":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "KidKart":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "MarketTrolly":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "MonsterSkateBoard":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "OfficeChair":

                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "RodeBody":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "RoundChair":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "ShopTrolly":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "SkateBoard":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "Sofa":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "Stretcher":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                // Cash-only like DustBin but with description slot 1; VehicleToRotate runs in both
                // branches, so the vehicle spins whether locked or not.
                case "Toilet":
                    if (CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[1].SetActive(true);
                        UnlockDescriptions[1].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[1].SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                // Returns to the BathTub pattern, with slot 2 and the video buttons switched on.
                case "TrashBoxLarge":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                // Differs from the BathTub pattern: while locked with videos left, every
                // WatchVideoButton is switched off instead of on, and that loop runs before the
                // spin and spawn. WoodenBody and Train below do the same.
                case "TrashCart":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        // Only active buttons are touched.
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == true)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                case "WoodenBody":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == true)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                // Same as TrashCart; SalesGirlInst also treats this name specially, spawning at
                // the player's right with no particle.
                case "Train":
                    if (CostsManager.GetVideoCount(hit.collider.name) > 0 && CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == true)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;


            }

        }
    }

    /// <summary>
    /// Spins the object's first child, not the object itself, by BaseRotateSpeed degrees of yaw per
    /// call while keeping its x and z Euler angles. The object needs at least one child. Called
    /// once per hit frame, so a value of 1.5 at 60 fps gives 90 degrees a second.
    /// </summary>
    public void VehicleToRotate(GameObject Obj)
    {
        Obj.transform.GetChild(0).transform.eulerAngles = new Vector3(Obj.transform.GetChild(0).transform.eulerAngles.x, Obj.transform.GetChild(0).transform.eulerAngles.y
  + BaseRotateSpeed,
Obj.transform.GetChild(0).transform.eulerAngles.z);
    }

    /// <summary>
    /// Requests a rewarded video of type Unlock for the twenty names listed; any other name, such
    /// as WheelChair or DustBin, only updates MYSTRING. What follows the video is left to
    /// AdsManager.
    /// </summary>
    public void VideoCouneDecrementOnCilck()
    {
        // Set before the switch, so it changes even when no case matches.
        MYSTRING = hit.collider.gameObject.name;
        switch (MYSTRING)
        {
            case "BathTub":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "DashingCar":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "GoKarting":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "GrillBody":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "JCB":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "KidKart":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "MarketTrolly":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "MonsterSkateBoard":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "OfficeChair":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "RodeBody":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "RoundChair":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "ShopTrolly":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "SkateBoard":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "Sofa":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "Stretcher":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "Toilet":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "TrashBoxLarge":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "TrashCart":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "WoodenBody":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case "Train":
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
        }
    }
    /// <summary>
    /// Buys the faced vehicle with cash. The check passes when cash is at least the price: with
    /// cash 300 and price 300 it passes and DeductCash gets 300, while with cash 299 the
    /// Insufficient Cash toast shows and nothing changes.
    /// </summary>
    public void VehicliBuyButtonClick()
    {
        if (CostsManager.GetAvaliableCash() >= CostsManager.GetVehiclesCost(hit.collider.name))
        {
            CostsManager.DeductCash(CostsManager.GetVehiclesCost(hit.collider.name));

            // The unlock follows the deduction; on the next hit frame FindHitGameObj takes the
            // unlocked branch and keeps the play button on.
            CostsManager.UnLockVehicle(hit.collider.name);
            PlayButton.SetActive(true);
            // Only slot 0's child is switched off here.
            UnlockDescriptions[0].transform.GetChild(0).gameObject.SetActive(false);

            // Six vehicles also report an achievement with a fixed ID to PlayGameServicesHandler,
            // and other names report none. These are separate ifs, but a single name can match at
            // most one of them.
            if (hit.collider.name == "Toilet")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(2);
            }
            if (hit.collider.name == "GoKarting")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(3);
            }
            if (hit.collider.name == "MarketTrolly")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(6);
            }
            if (hit.collider.name == "OfficeChair")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(8);
            }
            if (hit.collider.name == "Sofa")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(12);
            }
            if (hit.collider.name == "WoodenBody")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(15);
            }
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("Insufficient Cash");
        }


    }

    /// <summary>
    /// Spawns at most once per approach, guarded by CanInstantiate. Objj only positions the
    /// particle; hit is read again for the Train check.
    /// </summary>
    public void SalesGirlInst(GameObject Objj)
    {
        if (CanInstantiate)
        {
            CanInstantiate = false;
            if (hit.collider.name == "Train")
            {
                // For Train the copy goes 2 units to the player's right and no particle is
                // created.
                Temp = Instantiate(SalesPersons, this.gameObject.transform.position + this.gameObject.transform.right * 2, Quaternion.identity);
            }
            else
            {
                // For every other name the copy goes 6 units along the player's forward with
                // world-axis rotation, and the particle copies the pose of the vehicle's first
                // child.
                Temp = Instantiate(SalesPersons, this.gameObject.transform.position + this.gameObject.transform.forward * 6, Quaternion.identity);
                TempParticle = Instantiate(InstantiateParticle, Objj.transform.GetChild(0).transform.position, Objj.transform.GetChild(0).transform.rotation);
            }

        }
    }

    /// <summary>
    /// Turns off child 0 of every description. The play button check sits inside the loop, so the
    /// button is hidden on the first pass and later passes find it already off; with an empty array
    /// the play button is not touched.
    /// </summary>
    public void OffAll()
    {
        for (int i = 0; i < UnlockDescriptions.Length; i++)
        {
            UnlockDescriptions[i].transform.GetChild(0).gameObject.SetActive(false);
            if (PlayButton.activeInHierarchy)
            {
                PlayButton.SetActive(false);
            }
        }
    }
}
