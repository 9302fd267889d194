using UnityEngine;

public class CamPositionChange : MonoBehaviour 
{

	public bool CaMChangePosTrigger = false;

	public static CamPositionChange instance;
	// Use this for initialization
	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider Co)
	{

		// Set by any collider and never cleared here.
		CaMChangePosTrigger =  true;
		
		if(Audio.instance)
		{// Audio
			// Uses the click source, cutting off any click already playing.
			Audio.instance.OnButtonClick(Audio.instance.CameraPosChangeClip);
		}// Audio
		
	}

}
