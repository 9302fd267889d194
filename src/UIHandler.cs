/*
 * Shows and hides the gameplay overlay panels, and publishes itself as the static instance during
 * Start, so callers need Start to have run first.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour
{
    public GameObject PauseBg;
    public GameObject LevelComplete;
    public GameObject TryAgain;
    public GameObject RateBg;
    public GameObject ShareBg;
    public static UIHandler instance;
 
	// Use this for initialization
	void Start () {
        PlayerMove.CameraShift = false;
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void CallPauseBG()
    {
        // Opening the pause panel zeroes the vehicle source and the global listener volume;
        // closing it leaves both volumes unchanged.
        if (!PauseBg.activeInHierarchy)
        {
            PauseBg.SetActive(true);
            Audio.instance.VehicleSound.volume = 0;
            AudioListener.volume = 0;
        }
        else
        {
            PauseBg.SetActive(false);
        }
    }

    public void CallLevelCompleteBg()
    {
        // The clips of both sources are cleared only when Audio exists, and the panel is shown
        // either way; CallTryAgainBg does the same.
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.VehicleSound.clip = null;
        }
        LevelComplete.SetActive(true);
    }

    public void CallTryAgainBg()
    {
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.VehicleSound.clip = null;
        }
        TryAgain.SetActive(true);
    }

    public void CallRatePopUp()
    {
        RateBg.SetActive(true);
    }

    public void CallSharePopUp()
    {
        ShareBg.SetActive(true);
    }
 
}
