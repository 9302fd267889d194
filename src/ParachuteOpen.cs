/*
 * Runs on the spawned parachute rig. On start it turns off the final camera controls and swaps the
 * music and vehicle sound for a one-shot safe clip. ParacuteOpen scales the canopy open, adds drag
 * to slow the fall and brings up the try-again screen 3 s later.
 */
using UnityEngine;

public class ParachuteOpen : MonoBehaviour 
{
    public Rigidbody Rig;
    public GameObject Paracute;
    bool CanRotate;
	// Use this for initialization
	void Start () 
    {
        if (FinalCameraAngle.instance)
        {
            FinalCameraAngle.instance.AllControlsOff();
        }
        Invoke("BoolTrue", 5);
        if (Audio.instance)
        {   
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.OnButtonClick(Audio.instance.PlayerSafe);
            Audio.instance.VehicleSound.clip = null;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
    
	}
    public void ParacuteOpen()
    {
        iTween.ScaleTo(Paracute, iTween.Hash(
                                              "x",.8f,
                                             "y",.8f,
                                             "z",.8f,
                                              "time", 5f,
                                             "easetype", iTween.EaseType.easeOutElastic));
        // Drag 1 slows the Rigidbody's fall while the canopy grows over 5 s.
        Rig.drag = 1;
        // The try-again screen appears at 3 s, before the 5 s opening animation ends.
        Invoke("TryAgainDelay", 3);
    }
    public void TryAgainDelay()
    {
        UIHandler.instance.CallTryAgainBg();
    }
    public void BoolTrue()
    {
        CanRotate=true;
    }
}
