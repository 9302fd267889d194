/*
 * Holds the on-screen throttle and steering state that PlayerMove reads each physics step. Pointer
 * handlers set flags, and Update ramps val up toward 1 while the pedal is held and back down after
 * release.
 */
using UnityEngine;

public class MobileControls : MonoBehaviour 
{
    public static MobileControls instance;
    public bool MobileControlsOn;
    public float val;
    bool CanInc;
    public float SteerVal;
    bool CanLeftSteerInc, CanRighrSteerInc;
    public bool LeftButtonPressed, RightButtonPressed;
	// Use this for initialization
	void Start () 
    {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The ramp is per frame: from 0.1, a held pedal takes about 129 frames (0.9 / 0.007) to
        // pass 1, and after release val falls by 0.02 per frame.
        if (CanInc)
        {
            ValInc();
        }
        else
        {
            ValDec();
        }
	}
    public void AccPointerDown()
    {
        // Once the camera shift has happened, a pedal press also starts the vehicle sound at full
        // volume.
        if (VehicleInst.instance && PlayerMove.CameraShift)
        {
            VehicleInst.instance.SetSoundToVeh();
            Audio.instance.VehicleSound.volume = 1;
        }
        CanInc = true;
    }
    public void AccPointerUp()
    {
        CanInc = false;
    }
    public void ValInc()
    {
        // Stops once val passes 1, so it tops out just above 1, at most about 1.007.
        if (val <= 1)
        {
            val +=0.007f;
        }
    }
    public void ValDec()
    {
        // Stops once val drops below 0.1, so it rests between about 0.08 and 0.1 rather than 0.
        // Before the first press val is 0.
        if (val >=.1f)
        {
            val -=0.02f;
        }
    }
    public void LeftButtonPointerDown()
    {
        SteerVal =-1;
        LeftButtonPressed = true;
    }
    public void RightButtonPointerDown()
    {
        SteerVal = 1;
        RightButtonPressed = true;
    }
    public void LeftButtonPointerUp()
    {
        // Releasing either button clears the steering, even if the other button is still held.
        SteerVal = 0;
        LeftButtonPressed = false;
    }
    public void RightButtonPointerUp()
    {
        SteerVal = 0;
        RightButtonPressed = false;
    }
    public void LeftSteerInc()
    {
    
    }
    public void RightSteerInc()
    {
   
    }
}
