/*
 * Shows a one-time bonus panel whose items scale in from zero, each 0.15 s after the previous one.
 * The menu's language pop-up is hidden while the panel is enabled and shown again when it is
 * disabled. Claiming adds 200 cash, unlocks achievement 0, refreshes the menu's cash display and
 * saves "FirstBonus" as 1. The panel then deactivates itself, which brings the language pop-up
 * back through OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;


public class FirstBonus : MonoBehaviour {
	public GameObject[] anims;
	void Start () {
		float DummyDelay = 0;
		for (int i = 0; i < anims.Length; i++) {
			iTween.ScaleFrom(anims[i], iTween.Hash( "scale", Vector3.zero,"time", 0.5,"delay",DummyDelay,"easeType",iTween.EaseType.easeOutBack));
			DummyDelay += 0.15f;
		}

	}
    private void OnEnable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(false);
    }
    private void OnDisable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(true);
    }

    public void OnCliaimClick () {
		if (Audio.instance) {
			Audio.instance.OnButtonClick (Audio.instance.ButtonClip);
		}
		CostsManager.AddCash (200);
		BigCodeLibHandler.Instance.ShowToast("200 Cash Added Successfully");
		PlayGameServicesHandler.Instance.UnlockAchievement (0);
		MenuHandler.instance.MenuHandlerCashUpdate ();
		PlayerPrefs.SetInt ("FirstBonus",1);
		gameObject.SetActive (false);
		
	}


}
