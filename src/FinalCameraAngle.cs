/*
 * Stages a final camera shot when the player's root enters this trigger. The entry pushes the
 * player's body forward, frees its constraints, plays a scream and hides every canvas. Update then
 * keeps the CamChange.G and CamChange.Go cameras disabled and points CameraToShow at the player
 * while TempObj is set. MainCameraOn, invoked 1.5 s later, clears TempObj to end that loop,
 * re-enables CamChange.G's camera, sets FinalModeOn and stops the player's physics.
 */
using UnityEngine;

public class FinalCameraAngle : MonoBehaviour {

    public GameObject CameraToShow;
    public  GameObject TempObj;
    public bool FinalModeOn = false;
    public static FinalCameraAngle instance;
    public GameObject[] TotalCanvas;

    void Start () {
	    instance = this;

    }

    void Update () {
	    if (TempObj) {

		    // The flag is set to true and then the camera is disabled, so each frame leaves both
		    // cameras off.
		    bool qualityModeLow = true;
		    CamChange.G.GetComponent<Camera> ().enabled = qualityModeLow;
		    if (qualityModeLow) {
			    CamChange.G.GetComponent<Camera> ().enabled = false;
		    }
		    qualityModeLow = true;
		    CamChange.Go.GetComponent<Camera> ().enabled = qualityModeLow;
		    if (qualityModeLow) {
			    CamChange.Go.GetComponent<Camera> ().enabled = false;
		    }

		    CameraToShow.SetActive (true);
		    // Aims at the root of the object that entered, so the shot follows the whole player
		    // rather than the child collider that touched.
		    CameraToShow.transform.LookAt (TempObj.transform.root);
	    }
    }

    public void MainCameraOn () {
	    CamChange.G.GetComponent<Camera> ().enabled = true;
	    FinalModeOn = true;
	    TempObj = null;
	    CameraToShow.SetActive (false);
	    PlayerMove.instance.StopAllPhysicsCal ();

    }

    public void AllControlsOff () {
	    for (int i = 0; i < TotalCanvas.Length; i++) {
		    TotalCanvas [i].SetActive (false);
	    }

    }

    void OnTriggerEnter (Collider Col) {
        // Only colliders whose root object is tagged "Player" start the sequence.
        if (Col.gameObject.transform.root.gameObject.tag == "Player") {
	        TempObj = Col.gameObject;
	        Rigidbody rb = TempObj.transform.root.GetComponent<Rigidbody> ();
	        rb.AddForce (Vector3.forward * 5f, ForceMode.Impulse);
	        rb.constraints = RigidbodyConstraints.None;
	        Debug.LogError ("ManShou");
	        if (Audio.instance) {
		        Audio.instance.VehicleSound.clip = null;
		        Audio.instance.OnButtonClick (Audio.instance.PlayerScreaming);
	        }
	        AllControlsOff ();
	        Invoke ("MainCameraOn", 1.5f);
        }
    }
}
