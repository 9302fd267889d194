/*
 * Runs the level-complete screen. Each time it is enabled it grants a random cash reward, posts
 * that reward to the leaderboard, animates the panel in, reveals one to three stars and later
 * shows the play button. Start runs once, after the first OnEnable, and bumps a completion counter
 * saved in PlayerPrefs. That counter drives achievements, the first-completion congratulations
 * panel and the rate and share prompts. Buttons lead to ads, purchases, sharing and scene loads,
 * and DoubleRewardCal credits the same reward a second time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompleteHandler : MonoBehaviour 
{
    public GameObject[] anims;
    public Text RewardCashText;
    public Text TotalCash;
    /// <summary>
    /// Assigned in Start, so it stays null until the first Start has run.
    /// </summary>
    public static  LevelCompleteHandler instance;
    /// <summary>
    /// The reward granted by the latest OnEnable; DoubleRewardCal reuses it, so OnEnable must have
    /// run first.
    /// </summary>
    int RewardCash;
    public GameObject DoubleRewardButton, UnlockAllVehicles;
    public GameObject CongratsBG;

    public GameObject RewardStar1,RewardStar2,RewardStart3;
    public GameObject PlayButton;

    /// <summary>
    /// Static, so it keeps the last doubled amount across instances of this screen.
    /// </summary>
    public static int DoubleCash;

	private void Awake()
    {
        // Seeds the counter at 0 so that Start's read-and-increment begins from a known value;
        // Awake runs before OnEnable and Start.
        if(!PlayerPrefs.HasKey("LCCount"))
        {
            PlayerPrefs.SetInt("LCCount", 0);
        }
    }
    // Use this for initialization
    void OnEnable ()
    {
        // The int overload excludes the upper bound, so the reward is 500 to 999. It is credited
        // before TotalCash is read below.
        RewardCash = UnityEngine.Random.Range(500,1000);
        CostsManager.AddCash(RewardCash);    
        RewardCashText.text = RewardCash.ToString();
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(RewardCash,null);
        float iTime = 0;
        // Staggers each element's scale-in by 0.15 s: the third element starts at 0.3 s and
        // finishes at 0.8 s.
        for (int i = 0; i < anims.Length; i++)
		{
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero,
                                          "time", .5,
                                          "delay", iTime,
                                         "easeType", iTween.EaseType.easeOutBack));
            iTime += .15f;
		}
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();

        // The thresholds pick the stars. A 750 reward meets 500 and 700, so stars 1 and 2 appear
        // at 1 s and 1.2 s. Because the minimum reward is 500, the first star always shows, and
        // each later star method also turns on the lower stars.
        if(RewardCash >= 500)
        {
            Invoke("Star1Anim",1);
        }
        if(RewardCash >= 700)
        {
            Invoke("Star1Anim", 1);
            Invoke("Star2Anim", 1.2f);
        }
        if (RewardCash >= 900)
        {
            Invoke("Star1Anim", 1);
            Invoke("Star2Anim", 1.2f);
            Invoke("Star3Anim", 1.4f);
        }
        // Zero scale hides the offer button but leaves it active, so it still counts for Start's
        // activeInHierarchy check.
        if (!DailyBonus.CanShowUnlockAllVehicles || PlayerPrefs.GetInt("Offer")==1)
        {
            UnlockAllVehicles.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        }
        // With a positive next-button delay, the play button waits for the ad delay plus that
        // delay, e.g. 2 + 3 = 5 s; otherwise it waits 1 s.
        if(AdsManager.Instance.nextButtonDelay>0)
        {
            Invoke("PlayButtonOn", AdsManager.Instance.levelCompleteAdDelay + AdsManager.Instance.nextButtonDelay);
        }
        else
        {
            Invoke("PlayButtonOn", 1);
        }
     
    }

    public void Star1Anim()
    {
        RewardStar1.SetActive(true);
    }
    public void Star2Anim()
    {
        RewardStar1.SetActive(true);
        RewardStar2.SetActive(true);
    }
    public void Star3Anim()
    {
        RewardStar1.SetActive(true);
        RewardStar2.SetActive(true);
        RewardStart3.SetActive(true);
    }
    public void PlayButtonOn()
    {
        PlayButton.SetActive(true);
        float iTime = 0;
            iTween.ScaleTo(PlayButton, iTween.Hash("scale", new Vector3(1, 1, 1),
                                          "time", .5,
                                          "delay", iTime,
                                         "easeType", iTween.EaseType.easeOutBack));
            iTime += .15f;
    }
    public void Rate()
    {
        // Prompts only when the current completion count is in the configured list and the player
        // has not rated yet. It runs 1 s after Start, so it sees the incremented count.
        if (AdsManager.Instance.rateLevels.Contains(PlayerPrefs.GetInt("LCCount")) && !AdsManager.Instance.IsRated)
        {
            UIHandler.instance.CallRatePopUp();
        }
    }
    public void Share()
    {
        if (AdsManager.Instance.shareLevels.Contains(PlayerPrefs.GetInt("LCCount")))
        {
            UIHandler.instance.CallSharePopUp();
        }
    }
    public void PunchAnims()
    {
        // Loops a 0.2 punch on the double-reward button until OnDoubleRewardClick stops it.
        iTween.PunchScale(DoubleRewardButton, iTween.Hash("x", .2f,
                                                          "y", .2f,
                                                          "time", 1f,
                                                         "looptype", iTween.LoopType.loop));
        if (DailyBonus.CanShowUnlockAllVehicles||PlayerPrefs.GetInt("Offer")==0)
        {
            iTween.PunchScale(UnlockAllVehicles, iTween.Hash("x", .2f,
                                                             "y", .2f,
                                                             "time", 1f,
                                                            "looptype", iTween.LoopType.loop));
        }
    }
	// Use this for initialization
	void Start ()
    {
        // Pulsing starts 2 s after Start, and only when both buttons are active in the hierarchy
        // at that moment.
        if (DoubleRewardButton.activeInHierarchy && UnlockAllVehicles.activeInHierarchy)
        {
            Invoke("PunchAnims", 2f);
        }
        instance = this;
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, 2, ThirdPersonController.LevelNum);
        // Increments once per Start, i.e. once per instance of this screen, not on every OnEnable.
        PlayerPrefs.SetInt("LCCount", PlayerPrefs.GetInt("LCCount") + 1);
        // Every fifth completion from 5 to 40 unlocks one achievement; the counts in between
        // unlock none.
        if (PlayerPrefs.GetInt("LCCount") == 5)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(4);
        }
        if (PlayerPrefs.GetInt("LCCount") == 10)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(5);
        }
        if (PlayerPrefs.GetInt("LCCount") == 15)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(8);
        }
        if (PlayerPrefs.GetInt("LCCount") == 20)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(9);
        }
        if (PlayerPrefs.GetInt("LCCount") == 25)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(10);
        }
        if (PlayerPrefs.GetInt("LCCount") == 30)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(11);
        }
        if (PlayerPrefs.GetInt("LCCount") == 35)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(13);
        }
        if (PlayerPrefs.GetInt("LCCount") == 40)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(14);
        }
        Invoke("Rate",1);
        Invoke("Share", 1);
     }
    public void UpdateLCTotalCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }
    public void FShare()
    {
        BigCodeLibHandler.Instance.FBShare("");
    }
    public void FLike()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://social.example/studio-page/");
        }
        else
        {
            BigCodeLibHandler.Instance.ShowToast("No Internet");
        }
     }
    public void OnDoubleRewardClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
        // Stops the looping punch so the button no longer pulses while the video plays.
        iTween.Stop(DoubleRewardButton);
    }
    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// Credits RewardCash a second time, so a 600 reward yields 1200 in total.
    /// </summary>
    public void DoubleRewardCal()
    {
        DoubleCash = RewardCash;
        CostsManager.AddCash(DoubleCash);
    }
    public void OnNextClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        // The very first completion shows the congratulations panel instead of going to vehicle
        // selection.
        if (PlayerPrefs.GetInt("LCCount") == 1)
        {
            CongratsBG.SetActive(true);
        }
        else
        {
          SceneManager.LoadScene("VehicleSelection");
        }
    }
    public void OnUnlockAllVehiclesClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Purchaser.Instance.BuyProductID(1);
    }
    public void OnHomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SceneManager.LoadScene("menu");
    }
    public void OnFreeCashClick()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }
    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }
}
