/*
 * The first time an object named "Collider" enters the trigger, switches from the vehicle to the
 * parachute. It detaches the root's first child and lets it fall under physics, hides the rest of
 * the root, spawns the parachute at the collider's position and moves the parachute camera to the
 * main camera's pose.
 */
using UnityEngine;

public class ParacuteTrigger : MonoBehaviour 
{
    public GameObject MainCamera;
    public GameObject ParachutePrefab;
    public GameObject ParachuteCameraObj;
    Vector3 InstPos;
    bool OnlyOnce;
    GameObject ColObj;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}
   
    void OnTriggerEnter(Collider Co)
    {
        // OnlyOnce blocks repeat entries, so only the first matching collider spawns a parachute.
        if (Co.gameObject.name=="Collider"&&OnlyOnce==false)
        {
            ColObj = Co.gameObject;
            OnlyOnce = true;
            InstPos=Co.gameObject.transform.position;
            GameObject A = Co.gameObject.transform.root.GetChild(0).gameObject;

            // The child is detached before the root is deactivated; otherwise it would be hidden
            // along with the root.
            A.transform.parent = null;
            Co.gameObject.transform.root.gameObject.SetActive(false);
            // Pushes with a unit force along negative world Z, applied at the child's position.
            A.AddComponent<Rigidbody>().AddForceAtPosition(-Vector3.forward,A.transform.position);
            // The pose is captured before the main camera is disabled, so the parachute camera
            // starts from the same view.
            Vector3 CamPos = MainCamera.transform.position;
            Quaternion CamRotation = MainCamera.transform.rotation;
            MainCamera.SetActive(false);        
            GameObject ParaH = (GameObject)Instantiate(ParachutePrefab, InstPos,Quaternion.identity);
            // ParacuteCamera finds the parachute by this name in its Start, which runs after the
            // camera object is activated below.
            ParaH.name = "Parachute";
            ParachuteCameraObj.SetActive(true);
            ParachuteCameraObj.transform.position = CamPos;
            ParachuteCameraObj.transform.rotation = CamRotation;
        }
    }
}
