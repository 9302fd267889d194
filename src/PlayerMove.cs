/*
 * Drives the player vehicle and its crash sequence. FixedUpdate turns keyboard or MobileControls
 * input into wheel torque and steering. Update keeps the tyre meshes on the wheel colliders and
 * tilts the body once CanRotate is set. Trigger tags advance the sequence: a camera trigger
 * enables tilting and later makes the box collider solid. Landing on Ground or an OnlyRag trigger
 * spawns a ragdoll, and timed Invoke steps may swap in a stand-up object before UIHandler shows
 * the level-complete screen.
 */
using UnityEngine;
public class PlayerMove : MonoBehaviour 
{
    public WheelCollider[] wheels;
    public Transform[] Meshes;
    public float RotatePlayerVal;
    /// <summary>
    /// The sign applied to throttle: 1 drives forward, -1 reverses.
    /// </summary>
    public int OneRMinusOne;
    /// <summary>
    /// Static, so MobileControls can read it as PlayerMove.CameraShift.
    /// </summary>
    public static bool CameraShift = false;
    public bool CanRotate;
    /// <summary>
    /// Lets only the first of the Ground and OnlyRag triggers start the crash sequence.
    /// </summary>
    public bool Once = true;
    /// <summary>
    /// Steering jitter values in degrees, picked at random for each wheel.
    /// </summary>
    int[] RN = { 0,1,-1 };
    public bool Nophysics;
    public static PlayerMove instance;
    public GameObject RagdollPrefab;
    public GameObject MainChar;
    public GameObject StandUp;
    public GameObject RagDollHead;
    public bool ZoomOut;
    // Use this for initialization
    void Start ()
    {
        instance = this;
        // Unmutes the music that MenuHandler.PlayButtonClick muted.
        Audio.instance.MenuGamePlay.mute = false;
	}
    GameObject Rag;
    public GameObject o;
    public bool FinalCamPanning;
    public bool CanCamZoomOut;
    public bool RagDollOnce;
    void Update ()
    {
        UpdateTyreMeshes();
        if (CanRotate && Nophysics == false)
        {
            // Lerps only the X angle toward RotatePlayerVal, by 3 * deltaTime per frame; at 60 fps
            // that covers 5% of the remaining gap each frame.
            gameObject.transform.eulerAngles = Vector3.Lerp(new Vector3(gameObject.transform.eulerAngles.x,gameObject.transform.eulerAngles.y,gameObject.transform.eulerAngles.z), new Vector3(RotatePlayerVal, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z), 3 * Time.deltaTime);
        }
    }
    public void StopAllPhysicsCal()
    {
        Nophysics = true;
    }
    void FixedUpdate()
    {
        if (Nophysics)
        {
            return;
        }
        float v = Input.GetAxis("Vertical") * OneRMinusOne;
        float v1 = MobileControls.instance.val * OneRMinusOne;
        float h = Input.GetAxis("Horizontal");

        // Keyboard throttle is scaled by 100 and mobile throttle by 50, so a full keyboard press
        // gives 100 torque and a mobile val of 1 gives 50.
        for (int i = 0; i < wheels.Length; i++)
        {
            if (MobileControls.instance.MobileControlsOn)
            {
                wheels[i].motorTorque = v1 * 50;
            }
            else
            {
                wheels[i].motorTorque = v * 100;

            }
        }
        // After the camera shift, with no steer button held, each wheel gets a random -1, 0 or 1
        // degree every physics step. The indexed assignments here and below need at least four
        // wheels.
        if (MobileControls.instance.LeftButtonPressed == false && MobileControls.instance.RightButtonPressed == false && CameraShift == true && MobileControls.instance.MobileControlsOn == true)
        {
            wheels[0].steerAngle = RN[UnityEngine.Random.Range(0, RN.Length)];
            wheels[1].steerAngle = RN[UnityEngine.Random.Range(0, RN.Length)];
            wheels[2].steerAngle = RN[UnityEngine.Random.Range(0, RN.Length)];
            wheels[3].steerAngle = RN[UnityEngine.Random.Range(0, RN.Length)];
        }
        else if (MobileControls.instance.MobileControlsOn)
        {
            // Mobile buttons steer ±12 degrees; the keyboard axis below gives up to ±10.
            wheels[0].steerAngle = MobileControls.instance.SteerVal * 12;
            wheels[1].steerAngle = MobileControls.instance.SteerVal * 12;
            wheels[2].steerAngle = MobileControls.instance.SteerVal * 12;
            wheels[3].steerAngle = MobileControls.instance.SteerVal * 12;
        }
        else
        {
            wheels[0].steerAngle = h * 10;
            wheels[1].steerAngle = h * 10;
            wheels[2].steerAngle = h * 10;
            wheels[3].steerAngle = h * 10;
        }
    }
    public void UpdateTyreMeshes()
    {
        Quaternion q;
        Vector3 v;
        for (int i = 0; i < Meshes.Length; i++)
        {
            // Meshes[i] pairs with wheels[i], so wheels needs at least as many entries as Meshes.
            wheels[i].GetWorldPose(out v, out q);
            Meshes[i].transform.position = v;
            Meshes[i].transform.rotation = q;
        }

    }
    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "CameraTrigger")
        {
            CameraShift = true;
            // Tilting starts 1 s after the camera trigger, and the collider becomes solid at 3 s.
            Invoke("ColliderDelay", 1);
            Invoke("ColliderChange", 3);
        }
        if (C.gameObject.tag == "Ground" && Once==true)
        {
            Once = false;
            Rigidbody Rig = gameObject.GetComponent<Rigidbody>();
            // Frees all constraints so the vehicle can tumble until FinalSetup locks rotation
            // again 0.5 s later.
            Rig.constraints = RigidbodyConstraints.None;
            Invoke("FinalSetup", .5f);
        }
        if (C.gameObject.tag == "OnlyRag" && Once == true)
        {
            Once = false;
            Rigidbody Rig = gameObject.GetComponent<Rigidbody>();
            Rig.constraints = RigidbodyConstraints.None;
            CreateRageDoll();
            Invoke("DelayLevelComplete", 4.5f);
        }
    }
    public void FinalSetup()
    {
        Rigidbody Rig = gameObject.GetComponent<Rigidbody>();
        Rig.constraints = RigidbodyConstraints.FreezeRotation;
        CreateRageDoll();
        if (ThirdPersonController.LevelNum==4)
        {
            CanCamZoomOut=true;
        }
        // Levels 3 and 4 complete 4.5 s after FinalSetup. Other levels stand up after 1.5 s and
        // complete 4.5 s after that, 6.5 s after touching ground.
        if (ThirdPersonController.LevelNum==3 || ThirdPersonController.LevelNum == 4)
        {
            Invoke("DelayLevelComplete", 4.5f);
        }
        else
        {
            // This lookup runs after CreateRageDoll above.
            o = GameObject.Find("RagHead").gameObject;
            Invoke("StandUpAnimDelay", 1.5f);
        }
    }
    public void StandUpAnimDelay()
    {
        // Rag is set by CreateRageDoll in FinalSetup, which must run before this.
        Rag.SetActive(false);
        float ang = Vector3.Angle(Rag.transform.GetChild(1).transform.position, o.transform.position) * (180 / Mathf.PI);
        Quaternion r = Quaternion.Euler(0, ang, 0);
        // The stand-up object spawns at the ragdoll's second child and becomes the camera target.
        GameObject StandUpObj=(GameObject)Instantiate(StandUp, Rag.transform.GetChild(1).transform.position, Quaternion.identity);
        SmoothFollow.instance.CameraTarget(StandUpObj.transform);
        StandUpObj.name = "MainStandUp";
        FinalCamPanning=true;
        Invoke("DelayLevelComplete",4.5f);
    }
    public void DelayLevelComplete()
    {
        UIHandler.instance.CallLevelCompleteBg();
    }
    public void CreateRageDoll()
    {
        if (ThirdPersonController.LevelNum==0||ThirdPersonController.LevelNum==1||ThirdPersonController.LevelNum==2)
        {
            Audio.instance.PublicScreamingCall(Audio.instance.PublicScreamingClip);
        }
        // Spawned at the vehicle's current pose; the camera then follows it and the driver model
        // is hidden.
        Rag = (GameObject)Instantiate(RagdollPrefab, gameObject.transform.position, gameObject.transform.rotation);
        SmoothFollow.instance.CameraTarget(Rag.transform);
  
        Rag.name = "MainRagdoll";
        MainChar.gameObject.SetActive(false);
        // Silences the ground log in OnCollisionEnter from now on.
        RagDollOnce = true;
        Invoke("FreZe",1);
    }
    public void FreZe()
    {
        Rigidbody Rig = gameObject.GetComponent<Rigidbody>();
        // Replaces the earlier FreezeRotation with only an X position lock, one second after the
        // ragdoll spawns.
        Rig.constraints = RigidbodyConstraints.FreezePositionX;
    }
    public void ColliderChange()
    {
        gameObject.GetComponentInChildren<BoxCollider>().isTrigger = false;
    }
    public void ColliderDelay()
    {
        CanRotate = true;		
    }
	void OnCollisionEnter(Collision Col)
	{
        if (Col.gameObject.name=="Ground" && RagDollOnce==false)
        {
            Debug.LogError("Ground");
        }
	}
}
