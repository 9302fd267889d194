/*
 * Runs a daily cash bonus: a saved counter "DailyBonus" picks the reward (1000 to 7000 in steps of
 * 1000), and a saved claim time decides when the gift box shows again. Start reads the counter and
 * GetTimer's hours since the last claim to decide whether to show the gift, its glow, rotating
 * base and cash label. Entering the trigger shows the claim button, and BonusCollect pays out,
 * advances the counter, stamps the time and hides the gift. When the counter is 0 and
 * PlayerInstFirst is set, a scripted exchange plays through RoseSpeak, MaxSpeak and MaxFinalWords,
 * which hand off to each other through the static count and the counter, typing BonusConv lines
 * one character at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;

public class DailyBonus : MonoBehaviour {

    public static DailyBonus instance;
    public GameObject TextObj, MaxTextObj;
    public GameObject PlaneObj, MaxPlaneObj;
    public GameObject GiftBox;
    public GameObject GlowParticle, Base;
    public GameObject Controls;
    /// <summary>
    /// Dialogue lines indexed by the coroutines: RoseSpeak uses 0, 2 and 3, MaxSpeak uses 1, and
    /// MaxFinalWords uses 4.
    /// </summary>
    string[] BonusConv = new string[5] {
        "Hi my name is Rose", "Hi Rose! It’s Max.", "Hey Max go collect your \n daily bonus to start the game."," Great!!! We have crazy collections \n of Impossible Wheels", "Wow I would like try!"
    };
    public GameObject DailyBonusPlaneObj;
    public GameObject DailyBonusSetUp;
    public GameObject ClaimButton;
    public GameObject CashPlane;
    public GameObject HomeButton;
    public static bool CanShowUnlockAllVehicles = true;
    /// <summary>
    /// Static, so it survives scene reloads; RoseSpeak starts MaxSpeak only while it is below 2,
    /// and EndOftheMaxTalk raises it to 2, so the Rose-to-Max hand-off happens once per run.
    /// </summary>
    static int count = 1;
    public GameObject TotalPlaneDailyBonus;
    public static bool PlayerInstFirst = true;
    public GameObject UnlockAllVehiclesButton;

    /// <summary>
    /// Seeds the counter and the bundle flag with 0 on first launch so later reads find the keys
    /// present.
    /// </summary>
    void Awake () {

	    if(!PlayerPrefs.HasKey ("DailyBonus")){
		    PlayerPrefs.SetInt ("DailyBonus",0);
	    }
	    if(!PlayerPrefs.HasKey ("BunchSix")){
		    PlayerPrefs.SetInt ("BunchSix",0);

	    }
    }

    public GameObject BunchOfSix;
    public GameObject DailyBonusPlaneObj2;

    void Start () {

	    Audio.instance.MenuGamePlay.mute = false;
	    // The unlock-all button pulses only when neither "AllVeh" nor "Offer" is set.
	    if(PlayerPrefs.GetInt("AllVeh")==0 && PlayerPrefs.GetInt("Offer")==0){
		    UnlockAllVehiclesButton.SetActive (true);
		    iTween.PunchScale (UnlockAllVehiclesButton, iTween.Hash ("x", 0.2f,"y",0.2f, "time", 4f, "looptype", iTween.LoopType.loop));
	    }
	    else{
		    UnlockAllVehiclesButton.SetActive (false);
	    }
	    // The static instance is assigned here in Start rather than in Awake.
	    instance = this;
	    // The six-bundle offer additionally requires "BunchSix" to still be 0.
	    if (PlayerPrefs.GetInt ("BunchSix") == 0 && PlayerPrefs.GetInt ("AllVeh") == 0 && PlayerPrefs.GetInt ("Offer") == 0) {
		    BunchOfSix.SetActive (true);
		    iTween.PunchScale (BunchOfSix, iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 6f, "looptype", iTween.LoopType.loop));

	    } else {
		    BunchOfSix.SetActive (false);
	    }

	    // A counter of 0 means no bonus has been claimed yet, so the gift and the intro exchange
	    // are set up; the weekend check waits 15 s here but only 5 s in the else branch.
	    if (PlayerPrefs.GetInt ("DailyBonus") == 0) {
		    //weekend code

		    Invoke ("WeekendOfferCall", 15f);

		    HomeButton.SetActive (false);
		    DailyBonusSetUp.SetActive (true);
		    TotalPlaneDailyBonus.SetActive (true);
		    // Language index 0 shows the first bonus plane; any other language shows the second.
		    if (DailyBonusPlaneObj != null && PlayerPrefs.GetInt("LanguageIndex")==0) {
			    DailyBonusPlaneObj.SetActive (true);
			    DailyBonusPlaneObj2.SetActive (false);
		    }
		    else{
			    DailyBonusPlaneObj2.SetActive (true);
			    DailyBonusPlaneObj.SetActive (false);
		    }
		    CheckForText ();
		    // Controls stay hidden while the exchange plays; ControlsOn or MaxPlaneFinalOff turns
		    // them back on.
		    Controls.SetActive (false);

		    if (PlayerInstFirst) {
			    StartCoroutine (RoseSpeak (0));
		    } else {
			    Controls.SetActive (true);
			    MaxPlaneObj.SetActive (false);
			    PlaneObj.SetActive (false);
		    }

		    GlowParticle.SetActive (true);
		    if (Audio.instance) {
			    // Music is lowered while the characters talk; MaxPlaneFinalOff sets it back to 1.
			    Audio.instance.MenuGamePlay.volume = 0.09f;
		    }


		    // The trigger collider must be on for OnTriggerEnter to reveal the claim button;
		    // BonusCollect turns it off again.
		    GetComponent<BoxCollider> ().enabled = true;

		    if (Base != null)
			    iTween.RotateTo (Base, iTween.Hash ("y", 360, "time", 5, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	    } else {
		    //weekend code    
		    Invoke ("WeekendOfferCall", 5f);
		    if (Audio.instance) {
			    Audio.instance.BGMusic (Audio.instance.GamePlay);
			    Audio.instance.MenuGamePlay.volume = 1f;
		    }
		    MaxPlaneObj.SetActive (false);
		    PlaneObj.SetActive (false);
	    }
	    // Runs whatever the counter says, so a returning player sees the gift again once 24 hours
	    // have passed; for example, a claim stamped 10:00 yesterday gives 25 at 11:00 today. With
	    // no stored time GetTimer returns about 0, so this block is skipped on a first run.
	    double diff = GetTimer ();
	    if (diff >= 24) {

		    TotalPlaneDailyBonus.SetActive (true);
		    DailyBonusSetUp.SetActive (true);
		    CheckForText ();
		    GlowParticle.SetActive (true);
		    GiftBox.SetActive (true);
		    GetComponent<BoxCollider> ().enabled = true;

		    if (Base != null)
			    iTween.RotateTo (Base, iTween.Hash ("y", 360, "time", 5, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

	    }
    }

    public void WeekendOfferCall(){
	    ThirdPersonController.instance.WeekendCheck ();
    }

    /// <summary>
    /// Shows the cash label for language 0 only and writes the reward for the current counter into
    /// it: counter n from 0 to 6 gives (n + 1) * 1000, so 3 shows 4000. Other counter values leave
    /// the text as it was.
    /// </summary>
    public void CheckForText () {
        if(PlayerPrefs.GetInt("LanguageIndex")==0){
	        CashPlane.SetActive (true);
	        DailyBonusPlaneObj.SetActive (true);
	        DailyBonusPlaneObj2.SetActive (false);
		}
		else{
			CashPlane.SetActive (false);
			DailyBonusPlaneObj.SetActive (false);
		}

	    TotalPlaneDailyBonus.SetActive (true);
	    switch (PlayerPrefs.GetInt ("DailyBonus")) {
	    case 0:
            CashPlane.GetComponent<TextMesh>().text = 1000.ToString();
            break;
	    case 1:
            CashPlane.GetComponent<TextMesh>().text = 2000.ToString();
            break;
	    case 2:
            CashPlane.GetComponent<TextMesh>().text = 3000.ToString();
            break;
	    case 3:
            CashPlane.GetComponent<TextMesh>().text = 4000.ToString();
            break;
	    case 4:
            CashPlane.GetComponent<TextMesh>().text = 5000.ToString();
            break;
	    case 5:
            CashPlane.GetComponent<TextMesh>().text = 6000.ToString();
            break;
	    case 6:
            CashPlane.GetComponent<TextMesh>().text = 7000.ToString();
            break;
	    }
    }

	/// <summary>
	/// Stores local time in the invariant culture, which GetTimer parses back whatever the device's
	/// language or region.
	/// </summary>
	public void StartTimer(){
		DateTime oldDate = System.DateTime.Now;
		PlayerPrefs.SetString ("DailyBonusTime", oldDate.ToString(CultureInfo.InvariantCulture));
	}


    /// <summary>
    /// Pays the reward for the current counter, then disables the collider, stops the base
    /// rotation, stamps the claim time and hides the gift UI. Cases 0 to 5 add 1 to the counter;
    /// case 6 does not, so from then on every claim pays 7000. Counter values outside 0 to 6 match
    /// no case and do nothing.
    /// </summary>
    public void BonusCollect () {

        Debug.LogError("BonusCollectes");
        switch (PlayerPrefs.GetInt("DailyBonus")) {
            case 0:
	            HomeButton.SetActive (true);
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            // The counter becomes 1 before RoseSpeak(3) runs, so when that line finishes
	            // RoseSpeak sees 1 and starts MaxFinalWords.
	            PlayerPrefs.SetInt ("DailyBonus", PlayerPrefs.GetInt ("DailyBonus") + 1);
	            StartCoroutine (RoseSpeak (3));

	            GlowParticle.SetActive (false);

	            // Records now as the last claim, which GetTimer measures the 24-hour gap from.
	            StartTimer ();

	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (1000);
	            AdsManager.Instance.ShowToast("1000 Cash Added Successfully");

	            DailyBonusPlaneObj.SetActive (false);
	            Debug.LogError (PlayerPrefs.GetInt ("DailyBonus") + "DailyBonus");
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);
	            TotalPlaneDailyBonus.SetActive (false);
	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }

	            break;
            case 1:

	            PlayerPrefs.SetInt ("DailyBonus", PlayerPrefs.GetInt ("DailyBonus") + 1);
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            GlowParticle.SetActive (false);


	            StartTimer ();
	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (2000);
	            AdsManager.Instance.ShowToast("2000 Cash Added Successfully");
	            DailyBonusPlaneObj.SetActive (false);
	            Debug.LogError (PlayerPrefs.GetInt ("DailyBonus") + "DailyBonus");
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);

	            TotalPlaneDailyBonus.SetActive (false);

	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }
	            break;
            case 2:

	            PlayerPrefs.SetInt ("DailyBonus", PlayerPrefs.GetInt ("DailyBonus") + 1);
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            GlowParticle.SetActive (false);


	            StartTimer ();
	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (3000);
	            AdsManager.Instance.ShowToast("3000 Cash Added Successfully");
	            DailyBonusPlaneObj.SetActive (false);
	            Debug.LogError (PlayerPrefs.GetInt ("DailyBonus") + "DailyBonus");
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);
	            TotalPlaneDailyBonus.SetActive (false);
	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }
	            break;
            case 3:

	            PlayerPrefs.SetInt ("DailyBonus", PlayerPrefs.GetInt ("DailyBonus") + 1);
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            GlowParticle.SetActive (false);
	            StartTimer ();
	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (4000);
	            AdsManager.Instance.ShowToast("4000 Cash Added Successfully");
	            DailyBonusPlaneObj.SetActive (false);
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);
	            TotalPlaneDailyBonus.SetActive (false);
	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }
	            break;
            case 4:

	            PlayerPrefs.SetInt ("DailyBonus", PlayerPrefs.GetInt ("DailyBonus") + 1);
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            GlowParticle.SetActive (false);
	            StartTimer ();
	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (5000);
	            AdsManager.Instance.ShowToast("5000 Cash Added Successfully");
	            DailyBonusPlaneObj.SetActive (false);
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);
	            TotalPlaneDailyBonus.SetActive (false);
	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }
	            break;
            case 5:

	            PlayerPrefs.SetInt ("DailyBonus", PlayerPrefs.GetInt ("DailyBonus") + 1);
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            GlowParticle.SetActive (false);
	            StartTimer ();
	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (6000);
	            AdsManager.Instance.ShowToast("6000 Cash Added Successfully");
	            DailyBonusPlaneObj.SetActive (false);
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);
	            TotalPlaneDailyBonus.SetActive (false);
	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }
	            break;
            // No increment here, which keeps the counter capped at 6.
            case 6:
	            if (Audio.instance) {
		            Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
	            }
	            GlowParticle.SetActive (false);
	            StartTimer ();
	            GetComponent<BoxCollider> ().enabled = false;
	            iTween.Stop (Base);
	            CostsManager.AddCash (7000);
	            AdsManager.Instance.ShowToast("7000 Cash Added Successfully");
	            DailyBonusPlaneObj.SetActive (false);
	            ClaimButton.SetActive (false);
	            CashPlane.SetActive (false);
	            TotalPlaneDailyBonus.SetActive (false);
	            if (ThirdPersonController.instance) {
		            ThirdPersonController.instance.CashUpdate ();
	            }
	            break;

        }

    }

    /// <summary>
    /// Returns the hours since the stored claim time, fractional included. The default when no time
    /// is saved is the current time, which yields roughly zero.
    /// </summary>
    public static double GetTimer(){
	    // Parsed with the invariant culture to match the format StartTimer writes.
	    DateTime oldDate = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
	    System.TimeSpan diff = System.DateTime.Now.Subtract(oldDate);
	    return diff.TotalHours;
    }

    /// <summary>
    /// Any collider entering shows the claim button and any leaving hides it; no tag is checked.
    /// </summary>
    public void OnTriggerEnter (Collider Col) {
        ClaimButton.SetActive (true);

    }
    public void OnTriggerExit (Collider c) {
        ClaimButton.SetActive (false);

    }

    public IEnumerator MaxSpeak (int Num) {
	    if (Audio.instance) {
		    Audio.instance.Conservation (Num);
	    }
	    PlaneObj.SetActive (false);
	    MaxPlaneObj.SetActive (true);
	    string DummyMaxSpeak = BonusConv [Num];
	    for (int i = 0; i < DummyMaxSpeak.Length; i++) {
		    char c = DummyMaxSpeak [i];
		    MaxTextObj.GetComponent<TextMesh> ().text += c;
		    yield return new WaitForSeconds (0.125f);
	    }
	    Invoke ("EndOftheMaxTalk", 0.3f);
    }

    public void EndOftheMaxTalk () {
        MaxPlaneObj.SetActive (false);
        StartCoroutine (RoseSpeak (2));
        count++;
        Invoke ("ControlsOn", 9);

    }
    public void ControlsOn () {
        Controls.SetActive (true);

    }
    /// <summary>
    /// Clears Rose's text, then types BonusConv[N] at 0.07 s per character. Afterwards it starts
    /// Max's reply while count is below 2, and Max's closing line whenever the counter is exactly
    /// 1.
    /// </summary>
    public IEnumerator RoseSpeak (int N) {
	    if (Audio.instance) {
		    Audio.instance.Conservation (N);
	    }
	    TextObj.GetComponent<TextMesh> ().text = null;
	    MaxPlaneObj.SetActive (false);
	    PlaneObj.SetActive (true);
        string DummyRoseSpeak = BonusConv[N];
	    for (int i = 0; i < DummyRoseSpeak.Length; i++) {
		    char c = DummyRoseSpeak [i];
		    TextObj.GetComponent<TextMesh> ().text += c;
		    yield return new WaitForSeconds (0.07f);
	    }
	    if (count < 2) {
		    StartCoroutine (MaxSpeak (1));
	    }

	    if (PlayerPrefs.GetInt ("DailyBonus") == 1) {
		    StartCoroutine (MaxFinalWords ());
	    }


    }
    /// <summary>
    /// Types Max's closing line (BonusConv[4]) and, 0.6 s after the last character,
    /// MaxPlaneFinalOff ends the exchange.
    /// </summary>
    public IEnumerator MaxFinalWords () {
	    if (Audio.instance) {
		    Audio.instance.Conservation (4);
	    }
	    if (PlaneObj.activeInHierarchy) {
		    PlaneObj.SetActive (false);
	    }

	    MaxPlaneObj.SetActive (true);
	    MaxTextObj.GetComponent<TextMesh> ().text = null;
	    string DummyMax = BonusConv [4];
	    for (int i = 0; i < DummyMax.Length; i++) {
		    char c = DummyMax [i];
		    MaxTextObj.GetComponent<TextMesh> ().text += c;
		    yield return new WaitForSeconds (0.125f);
	    }
	    Invoke ("MaxPlaneFinalOff", 0.6f);

    }
    /// <summary>
    /// Ends the exchange by hiding Max's plane, returning the controls and restoring the music
    /// volume lowered in Start.
    /// </summary>
    public void MaxPlaneFinalOff () {
        MaxPlaneObj.SetActive (false);
        Controls.SetActive (true);
	    if (Audio.instance) {
		    Audio.instance.MenuGamePlay.volume = 1f;
        }

    }


}
