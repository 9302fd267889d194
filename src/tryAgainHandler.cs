/*
 * Drives the level-failed panel. Each enable animates its children in, grants 100 cash, decides
 * whether the unlock-all offer is visible and schedules the play button. Start follows the first
 * enable; it registers the static instance, reports the level-fail page to the ads manager and may
 * start looping punch animations. The other methods are button handlers that play a click when
 * Audio exists, then load a scene, request a rewarded video or start a purchase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tryAgainHandler : MonoBehaviour
{
    public GameObject[] anims;
    public Text TotalCash;
    public static tryAgainHandler instance;
    public GameObject DoubleRewardButton;
    public GameObject UnlockAllVehicles;
    public GameObject PlayButton;


    void OnEnable()
    {
        float f = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", f, "easeType", iTween.EaseType.easeOutBack));
            f += 0.15f;
        }

        // This runs on every enable, so reopening the panel adds another 100.
        CostsManager.AddCash(100);
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();

        if (!DailyBonus.CanShowUnlockAllVehicles || PlayerPrefs.GetInt("Offer") == 1)
        {
            // Scaling to zero hides the offer but keeps it active, so the activeInHierarchy check
            // in Start still sees it.
            UnlockAllVehicles.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        }

        // With nextButtonDelay 1 and levelFailAdDelay 2, the play button appears after 3 s; with
        // no next-button delay, it appears after 1 s.
        if (AdsManager.Instance.nextButtonDelay > 0)
        {
            Invoke("PlayButtonOn", AdsManager.Instance.levelFailAdDelay + AdsManager.Instance.nextButtonDelay);
        }
        else
        {
            Invoke("PlayButtonOn", 1);
        }
    }
    public void PlayButtonOn()
    {
        PlayButton.SetActive(true);
        float f = 0;
        iTween.ScaleTo(PlayButton, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5, "delay", f, "easeType", iTween.EaseType.easeOutBack));
        f += 0.15f;
    }
    public void UpdateLFCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void PunchAnims()
    {
        iTween.PunchScale(DoubleRewardButton, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
        // This is the same condition under which OnEnable left the offer at full scale.
        if (DailyBonus.CanShowUnlockAllVehicles && PlayerPrefs.GetInt("Offer") == 0)
        {
            iTween.PunchScale(UnlockAllVehicles, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
        }

    }

    void Start()
    {
        // PunchAnims is scheduled only when both buttons are active.
        if (DoubleRewardButton.activeInHierarchy && UnlockAllVehicles.activeInHierarchy)
            Invoke("PunchAnims", 2);
        instance = this;
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, 2f, ThirdPersonController.LevelNum);


    }

    public void FShare()
    {
        BigCodeLibHandler.Instance.FBShare(string.Empty);
    }
    public void FLike()
    {
        // The page opens only when some network is reachable; otherwise a toast is shown.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://www.facebook.com/examplestudio/");
        }
        else
        {
            BigCodeLibHandler.Instance.ShowToast("No Internet");
        }
    }

    public void OnDoubleRewardClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
        // Stops the looping punch tween that PunchAnims started on this button.
        iTween.Stop(DoubleRewardButton);
    }
    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }
    public void OnTryAgainNext()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        SceneManager.LoadScene("VehicleSelection");
    }

    public void OnFreeCashClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }

    public void OnHomeClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        SceneManager.LoadScene("menu");
    }

    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    public void UnlockAllVehiclesClick()
    {
        if (Audio.instance)
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        // Product index 1 is also the one whose stored price Weekend shows as the old amount.
        Purchaser.Instance.BuyProductID(1);
    }

}
