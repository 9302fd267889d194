/*
 * Drives the main menu. Start applies the saved audio and rating state, shows the cash total and
 * reports the menu page to the ad manager. It also syncs the sign-in and sign-out buttons with
 * Play Games, and CheckSignIn repeats that sync whenever the sign-in event fires. The remaining
 * methods are button handlers that play a click sound when Audio.instance exists, then open panels
 * or load scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour
{
    public GameObject SettingsBg, StoreBg, ShopBg,Loading,RateObj, RateButton,LanguagePopUp;

    public Text TotalCash;

    public static MenuHandler instance;
    public GameObject SignInObj;
    public GameObject SignOutObj;
    // Use this for initialization
    void Start()
    {
        // The language pop-up shows on every menu start; MenuRate and PlayButtonClick hide it.
        LanguagePopUp.SetActive(true);
        if (AdsManager.Instance.IsRated == false)
        {
            RateButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            RateButton.GetComponent<Button>().interactable = false;
        }
        // Keeps the device screen from dimming while the menu and later scenes run.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Only the values 0 and 1 change the listener. An unset key reads as 0 and mutes it; any
        // other value leaves the volume as it was.
        if (PlayerPrefs.GetInt("Audio") == 0)
        {
            AudioListener.volume = 0;
        }
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            AudioListener.volume = 1;
        }
        instance = this;
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.Menu, 1, 0);



            // This is the initial sync; later sign-in changes arrive through CheckSignIn.
            bool Sign = PlayGameServicesHandler.Instance.IsSignedIn();
            if (Sign)
            {
                SignOutObj.SetActive(true);
                SignInObj.SetActive(false);
            }
            else
            {
                SignOutObj.SetActive(false);
                SignInObj.SetActive(true);
            }
            
       
    }
    public void MenuHandlerCashUpdate()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }
    void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps the static event from calling this
        // handler while it is disabled. A new delegate for the same method and target compares
        // equal, so the removal matches.
        PlayGameServicesHandler.PlayGamesSignInEvent += new PlayGameServicesHandler.PlayGamesSiginIn(CheckSignIn);
    }

    void OnDisable()
    {
        PlayGameServicesHandler.PlayGamesSignInEvent -= new PlayGameServicesHandler.PlayGamesSiginIn(CheckSignIn);
    }
    public void OnGplusButtonClick()
    {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }
    public void AcheivementsClick() 
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PlayGameServicesHandler.Instance.ShowAcheivements();
        Debug.LogError("Achievements");
    }
    public void LeaderBoardClick() 
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
        Debug.LogError("LeaderBoard");
    }
    public void MenuRate()
    {
        LanguagePopUp.SetActive(false);
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        RateObj.SetActive(true);
    }
    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }
	public void SettingsClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SettingsBg.SetActive(true);
    }
    public void StoreClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        StoreBg.SetActive(true);
    }
    public void ShopClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        ShopBg.SetActive(true);
    }
    public void PlayButtonClick()
    {
        LanguagePopUp.SetActive(false);
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SceneManager.LoadScene("VehicleSelection");
        // LoadScene takes effect on the next frame, so the loading panel still appears for the
        // current one.
        Loading.SetActive(true);
        if (Audio.instance)
        {
            // Mutes the menu track; PlayerMove.Start unmutes it when gameplay begins.
            Audio.instance.MenuGamePlay.mute = true;
        }
    }
    void CheckSignIn(bool sign)
    {
        if (sign == true)
        {
            SignOutObj.SetActive(true);
            SignInObj.SetActive(false);
        }
        else
        {
            SignOutObj.SetActive(false);
            SignInObj.SetActive(true);
        }
    }
}
