/*
 * Toggles which of two named scene cameras renders, starting on the main camera, and reloads the
 * current scene on retry. G and Go are static, so every instance shares the cameras found by the
 * last Start.
 */
using UnityEngine;

public class CamChange : MonoBehaviour {

	public int CamVal = 0;
	public static GameObject G,Go;

	void Start () {
	
		G = GameObject.Find ("Main Camera").gameObject;
		Go = GameObject.Find ("PlayerCamera").gameObject;
		Go.GetComponent<Camera> ().enabled = false;
		G.GetComponent<Camera> ().enabled = true;
	}

	public void CameraChange()
	{
		if(Audio.instance)
		{// Audio
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}// Audio


		// CamVal flips from 0 to 1, which turns the player camera on, and any other value goes
		// back to 0.
		if(CamVal == 0)
		{
			CamVal+= 1;
		}
		else
		{
			CamVal = 0;
		}

		switch(CamVal)
		{//SwitchSTART
			
			case 0:
			{//0
				Go.GetComponent<Camera>().enabled = false;
				G.GetComponent<Camera>().enabled = true;
				break;
			}//0
			case 1:
			{//1
				Go.GetComponent<Camera>().enabled = true;
				G.GetComponent<Camera>().enabled = false;
				break;
			}//1
			
			
		}//SwitchEND


	}


	public void OnRetryClick()
	{
		PlayerMove.CameraShift = false;
		Application.LoadLevel (Application.loadedLevel);
	}
}
